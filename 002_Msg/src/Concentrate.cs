/// <summary>
/// Pressing this button calls PushGironSlow on the GameManager's virtual input manager.
/// </summary>
public class Concentrate : TrialDrsGuiButton
{
    protected override void pushAction()
    {
        SerializedMonoSingleton<GameManager>.Instance.VirtualInputManager.PushGironSlow();
    }
}
