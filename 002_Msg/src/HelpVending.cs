using System.Collections.Generic;

/// <summary>
/// The card shop help page, opened by name.
/// </summary>
public class HelpVending : DraHelpPage
{
    protected override List<string> Keys()
    {
        return HelpCommonTextManager.Instance.GetAllKoubaibuHelpDicKeys();
    }

    protected override string Text(string key)
    {
        return HelpCommonTextManager.Instance.GetKoubaibuHelp(key);
    }
}
