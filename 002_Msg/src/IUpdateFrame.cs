/// <summary>
/// Exposes a read-only UpdateFrame value of type T.
/// </summary>
public interface IUpdateFrame<T>
{
    T UpdateFrame { get; }
}
