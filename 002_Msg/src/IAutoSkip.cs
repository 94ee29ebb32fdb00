/// <summary>
/// Declares AutoSkip, a single parameterless call its implementers provide.
/// </summary>
public interface IAutoSkip
{
    void AutoSkip();
}
