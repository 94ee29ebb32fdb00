/// <summary>
/// Result of a modal dialog, with Yes as its only value.
/// </summary>
public enum UIModalResult
{
    Yes,
}
