/// <summary>
/// A view that reports its GameViewState and updates from a Msg.UpdateFrame.
/// </summary>
public interface IGameView
{
    GameViewState GetState();
    void UpdateView(Msg.UpdateFrame mes);
}
