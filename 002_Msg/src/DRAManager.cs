/// <summary>
/// The game's holder of the player data.
/// </summary>
public class DRAManager
{
    public static readonly DRAManager Instance = new DRAManager();

    public PlayerData PlayerData
    {
        get { return PlayerData.GetInstance(); }
    }
}
