/// <summary>
/// List button whose label shows an event name, decoded from an event pair or given directly.
/// </summary>
public class DraEventListItem : DrsGuiButton
{
    public TMPro.TextMeshProUGUI Name;

    public void Initialize(Msg.DraEventDrama.Types.EventPair script)
    {
        Name.SetText(AppUtil.UnicodeToString(script.DraEvent.Name.Codes));
    }

    public void Initialize(string name)
    {
        Name.SetText(name);
    }
}
