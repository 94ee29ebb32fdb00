/// <summary>
/// The player's save data as the debug menu's wipes reach it. DeleteUserData clears the parts its flags name, in
/// this order: battle data (the first three: records, parties, equipment, kept in one store), presents, cards,
/// characters, then (left out unless given) coins, the bug world record, and options with events; with no flags,
/// all of them. DoSave writes the saves out.
/// </summary>
public class PlayerData
{
    public class Presents
    {
        public void ClearItem()
        {
            GachaCardAndPresentManager.Instance.ClearAllPresentData();
        }
    }

    public class Tutorials
    {
        public void ClearIkuseiTutorial()
        {
            SimpleSaveTextFile.DeleteStockText("FirstTimeIkusei.dat", SimpleDirRoot.PersistentDataPath);
            SimpleSaveTextFile.DeleteStockText("FirstTimeKillDungeonBoss.dat", SimpleDirRoot.PersistentDataPath);
            SimpleSaveTextFile.DeleteStockText("FirstTimeEnterDungeon.dat", SimpleDirRoot.PersistentDataPath);
        }
    }

    private static PlayerData instance_;

    public readonly Presents PresentData = new Presents();
    public readonly Tutorials TutorialData = new Tutorials();

    public static PlayerData GetInstance()
    {
        return instance_ ?? (instance_ = new PlayerData());
    }

    public void DeleteUserData()
    {
        DeleteUserData(true, true, true, true, true, true, true, true, true);
    }

    public void DeleteUserData(bool battle, bool party, bool equipment, bool present, bool card, bool character,
        bool coin = false, bool bugWorld = false, bool optionAndEvent = false)
    {
        if (battle || party || equipment)
        {
            MonoSingleton<DRAUserData>.Instance.BattleData.ClearAllData();
        }
        if (present)
        {
            PresentData.ClearItem();
        }
        if (card)
        {
            GachaCardAndPresentManager.Instance.ClearAllCardData();
        }
        if (character)
        {
            SimpleSaveTextFile.DeleteStockText("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath);
            MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
        }
        if (coin)
        {
            DRACoinManager.Instance.ClearAllCoinData();
        }
        if (bugWorld)
        {
            MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeState(DRAUserData.BugWorldState.None);
            MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeBugWorldAudioMuteState(0);
            MonoSingleton<DRAUserData>.Instance.bugWorldData.DoSaveData();
        }
        if (optionAndEvent)
        {
            MonoSingleton<DRAOptionDataManager>.Instance.ClearAllData();
            MonoSingleton<EventManager>.Instance.ResetAllEventsSaveData(true);
            Singleton<EventGallerySaveData>.Instance.Clear();
        }
    }

    public void DoSave()
    {
        SimpleSaveTextFile.StoreSaveData();
    }
}
