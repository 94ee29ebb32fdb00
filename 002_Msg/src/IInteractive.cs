/// <summary>
/// Receives a message of type T through UpdateIInteractive.
/// </summary>
public interface IInteractive<T>
{
    void UpdateIInteractive(T mes);
}
