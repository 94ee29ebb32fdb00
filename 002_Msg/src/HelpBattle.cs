using System.Collections.Generic;

/// <summary>
/// The battle help page, opened by name.
/// </summary>
public class HelpBattle : DraHelpPage
{
    protected override List<string> Keys()
    {
        return HelpCommonTextManager.Instance.GetAllBattleHelpDicKeys();
    }

    protected override string Text(string key)
    {
        return HelpCommonTextManager.Instance.GetBattleHelp(key);
    }
}
