/// <summary>
/// Declares one call, EnableLogging, with no arguments and no result.
/// </summary>
public interface ILogger
{
    void EnableLogging();
}
