
/// <summary>
/// Page options plus a CloseWhenShow flag for modals, false by default.
/// </summary>
public class ModalOption : PageOption
{
    public bool CloseWhenShow = false;
    public ModalOption() : base()
    {
    }
}
