/// <summary>
/// Modal names, equal to their class names.
/// </summary>
public static class ModalID
{
    public const string YesNoDialogueModal = "YesNoDialogueModal";
}
