/// <summary>
/// Declares ShowCollision, one parameterless call with no result.
/// </summary>
public interface ITouchable
{
    void ShowCollision();
}
