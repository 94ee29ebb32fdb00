/// <summary>
/// The pages of the event sheet, in the order they are downloaded (EventSheetManager).
/// </summary>
public enum SpreadSheetType
{
    Ssheet_EVENT_INDIVIDUAL_TABLE,
    Ssheet_EVENT_STORY_TABLE,
    Ssheet_EVENT_FRIEND_TABLE,
    Ssheet_EVENT_DANRAN_TABLE,
    Ssheet_EVENT_SR_TABLE,
    Ssheet_EVENT_UR_TABLE,
    Ssheet_EVENT_SEASON_TABLE,
    Ssheet_EVENT_HAPPEN_TABLE,
    Ssheet_EVENT_TUTORIAL_TABLE,
    Ssheet_EVENT_THUMBNAIL_TABLE,
    Ssheet_EVENT_FRIEND_PROPERTY_TABLE,
    Ssheet_EVENT_SR_PROPERTY_TABLE,
    Ssheet_EVENT_UR_PROPERTY_TABLE,
    Ssheet_EVENT_HAPPEN_PROPERTY_TABLE,
}
