/// <summary>
/// <para>
/// <see href="https://github.com/cysharp/UniTask">UniTask</see>のための型パラメーターを持つ継承のようなもの。
/// <br/>型パラメーターを、基底/派生型が互いに参照しない、ジェネリックな<see cref="struct"/>として
/// <br/>表すことで、<b>特殊化の継承</b>を表現する。
/// </para>
/// <para>
/// UniTaskでは、<i>native</i>な<see cref="Promise<T>"/>型との相互運用のための
/// <br/>橋渡しを行う目的で使われている。(ゆえに名前が<c>...Promise</c>であり、Promiseかどうかを表す
/// <br/><see cref="bool"/>値がある。)
/// </para>
/// <br/>
/// <para>
/// その性質上、継承チェーンからの独立性には一切の責任を持たない設計になっている。
/// </para>
/// <para>
/// <see cref="Overrided"/>が<see langword="true"/>のとき、マージ時に<see cref="Value"/>の値が採用される型を表す。
/// </para>
/// </summary>
/// <seealso cref="https://github.com/cysharp/UniTask"/>
/// <typeparam name="T"></typeparam>
public struct Mergeable<T>
{
	/// <summary>
	/// <see cref="Mergeable{T}"/>をtrue値にするかどうかを表す<see cref="bool"/>値。
	/// </summary>
	public readonly bool Overrided;
	public readonly T Value;

	/// <summary>
	/// Wrapping a value always marks it as overriding, even when the value is null or default.
	/// </summary>
	public Mergeable(T val)
	{
		this.Value = val;
		this.Overrided = true;
	}

	public Mergeable(bool overrided, T val)
	{
		this.Value = val;
		this.Overrided = overrided;
	}

	public static implicit operator Mergeable<T>(T val) => new Mergeable<T>(val);
	/// <summary>
	/// Lets Mergeable.Inherit() stand for any Mergeable&lt;T&gt; without naming T. It yields a
	/// non-overriding default.
	/// </summary>
	public static implicit operator Mergeable<T>(MergeableGenericInherit val) => new Mergeable<T>(false, default);
}

/// <summary>
/// Marker with no data. Its only use is the implicit conversion to Mergeable&lt;T&gt;.
/// </summary>
public struct MergeableGenericInherit { }

/// <summary>
/// Merge keeps merging only when it overrides; otherwise it returns base_, whatever base_ holds.
/// </summary>
public static class Mergeable
{
	/// <summary>
	/// <para>
	/// <see langword="true"/>値の<see cref="Mergeable{T}"/>を作成する。
	/// </para>
	/// <para>
	/// <see href="https://github.com/cysharp/UniTask">UniTask</see>のUniTask.SupressCancellationThrow.cs
	/// <br/>ファイル内のコードを参考にしてる。
	/// </para>
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="val"></param>
	/// <returns></returns>
	public static Mergeable<T> Create<T>(T val) => new Mergeable<T>(val);

	/// <summary>
	/// <para>
	/// <paramref name="overrided"/>の値の<see cref="Mergeable{T}"/>を作成する。
	/// </para>
	/// <para><see cref="Create{T}(T)"/>と1引数目の型が逆。</para>
	/// <para>
	/// <see href="https://github.com/cysharp/UniTask">UniTask</see>のUniTask.SupressCancellationThrow.cs
	/// <br/>ファイル内のコードを参考にしてる。
	/// </para>
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="val"></param>
	/// <returns></returns>
	public static Mergeable<T> Create<T>(bool overrided, T val) => new Mergeable<T>(overrided, val);

	/// <summary>
	/// default has Overrided false, so an unset Mergeable&lt;T&gt; also inherits.
	/// </summary>
	public static Mergeable<T> Inherit<T>() => default;

	public static MergeableGenericInherit Inherit() => default;

	/// <summary>
	/// <see cref="Mergeable{T}"/>が2つ以上あるとき、異なる2つの値をマージして、
	/// 1つにまとめる。
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="base_">
	/// ベースになる<see cref="Mergeable{T}"/>。このままだとundefined behaviorだと思うので、
	/// あらかじめ継承チェーンの中で定義されていなくてはならない。
	/// </param>
	/// <param name="merging">
	/// マージしたい<see cref="Mergeable{T}"/>。これを確実に対象の型にキャストするため、
	/// 型パラメーターが対象の型に定義されているものでなくてはならない。
	/// </param>
	/// <returns></returns>
	public static Mergeable<T> Merge<T>(Mergeable<T> base_, Mergeable<T> merging)
		=> merging.Overrided ? merging : base_;
}
