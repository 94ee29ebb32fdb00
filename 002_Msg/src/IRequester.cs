/// <summary>
/// Declares one parameterless call, ClearRequest, with no result.
/// </summary>
public interface IRequester
{
    void ClearRequest();
}
