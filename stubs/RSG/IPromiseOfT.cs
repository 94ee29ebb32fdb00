// Stands in for RSG's IPromise<T>: a promise of a value, as the game chains it.
using System;

namespace RSG
{
	public interface IPromise<T>
	{
		IPromise Then(Action<T> onResolved, Action<Exception> onRejected = null);
		IPromise Then(Func<T, IPromise> onResolved);
		IPromise<U> Then<U>(Func<T, IPromise<U>> onResolved);
		IPromise<U> Then<U>(Func<T, U> transform);
		IPromise<T> Catch(Action<Exception> onRejected);
		IPromise<T> Finally(Action onComplete);
		void Done(Action<T> onResolved);
		void Done();
	}
}
