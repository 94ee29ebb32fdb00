/*
 * Declares add-on content ids and the mapping from each id to per-store identifiers.
 */
using RSG;

public class AocContent
{
    public int Id;
}

public class AocMapping
{
    public int Id;

    public int SwitchAocIndex;

    public int SteamDlcAppId;

    public string PS4AddContentId;

    public int DmmDlcId;
    public string DmmDlcUrl;

    public string UnityIapId;
}
