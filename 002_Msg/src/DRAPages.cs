/// <summary>
/// Page and modal names, equal to their class names.
/// </summary>
public static class DRAPages
{
    public const string BattleModal = "BattleModal";
    public const string CharacterStatusChangeModal = "CharacterStatusChangeModal";
    public const string YesNoDialogueModal = "YesNoDialogueModal";
}
