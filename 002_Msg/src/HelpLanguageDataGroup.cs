/// <summary>
/// The help text sheets of HelpCommonTextManager.
/// </summary>
public enum HelpLanguageDataGroup
{
    IkuseiHelp,
    BattleHelp,
    KoubaibuHelp,
}
