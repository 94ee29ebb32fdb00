using System.Collections.Generic;

/// <summary>
/// The training help page, opened by name.
/// </summary>
public class HelpIkusei : DraHelpPage
{
    protected override List<string> Keys()
    {
        return HelpCommonTextManager.Instance.GetAllIkuseiHelpKeys();
    }

    protected override string Text(string key)
    {
        return HelpCommonTextManager.Instance.GetIkuseiHelp(key);
    }
}
