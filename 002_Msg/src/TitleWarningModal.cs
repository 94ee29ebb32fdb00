/*
 * Registers itself as Instance and fades in over 0.5 s; the DoClose coroutine waits for a 0.5 s
 * fade-out, then closes.
 */
using System.Collections;
using RSG;

public class TitleWarningModal : Modal
{
    public override void OnActivateWidget(ModalOption Option)
    {
        Instance = this;
        Browser.FadeIn(0.5f, null);
    }

    public IEnumerator DoClose()
    {
        yield return Browser.FadeOut(0.5f, null).AsCoroutine();
        this.Close(null);
        yield break;
    }

    public static TitleWarningModal Instance;
}
