/// <summary>
/// Page names, equal to their class names.
/// </summary>
public static class PageID
{
    public const string TalentPlanGame = "TalentPlanGame";
}
