public class YesNoDialogueOption
{
    public bool UseBackGround;

    public bool OnlyYes;

    public bool UseFullScreenButton;

    /// <summary>
    /// ENUM_COUNT and an AutoCloseTime of -1 are the unset defaults.
    /// </summary>
    public LanguageKey UseSpecificLanguage = LanguageKey.ENUM_COUNT;
    public float AutoCloseTime = -1f;
    public YesNoSzieType UesSizeMockup = YesNoSzieType.None;

    public string Message = "";

    public YesNoWindowType yesNoWindowType;


    /// <summary>
    /// Copies every field, AutoCloseTime too: the modal reads only this copy, so without it the
    /// callers' 2-second notices (LevelMasu, RandomTreasureMasu, EventMasu...) never close by themselves.
    /// </summary>
    public void Set(YesNoDialogueOption newValue)
    {
        UseBackGround = newValue.UseBackGround;
        yesNoWindowType = newValue.yesNoWindowType;
        this.UseFullScreenButton = newValue.UseFullScreenButton;
        this.OnlyYes = newValue.OnlyYes;
        this.UesSizeMockup = newValue.UesSizeMockup;
        this.Message = newValue.Message;
        this.UseSpecificLanguage = newValue.UseSpecificLanguage;
        this.AutoCloseTime = newValue.AutoCloseTime;
    }
}
