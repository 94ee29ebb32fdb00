/// <summary>
/// Board records with no Vellalix goal of their own: the recorder logs them as unknown groups.
/// </summary>
public enum VellalixRecordType
{
    IncreaseStatus,
    Event,
    Friend,
    FinalBoss,
}
