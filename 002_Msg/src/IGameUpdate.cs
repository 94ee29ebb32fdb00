/// <summary>
/// A per-message update call, with a non-generic form fixed to Msg.UpdateFrame.
/// </summary>
public interface IGameUpdate<T>
{
    void UpdateGame(T mes);
}

public interface IGameUpdate : IGameUpdate<Msg.UpdateFrame>
{
}
