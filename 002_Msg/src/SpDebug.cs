/*
 * Debug helpers that write GameManager messages: jump to a chapter and scene, start an extra game
 * or gallery, and change save data.
 */
using UnityEngine;

public class SpDebug
{
    /// <summary>
    /// バトル選択へのデバッグ用
    /// </summary>
    /// <param name="chapter">対象の章</param>
    /// <param name="scene">対象のシーン</param>
    /// <param name="subscene"></param>
    /// <param name="stopPreparation">準備をスキップするかどうか</param>
    /// <param name="stopKotodamaSelect">言霊を選択するかどうか</param>
    public static void GotoScene(int chapter, int scene, int subscene = 0, bool stopPreparation = false, bool stopKotodamaSelect = false)
    {
        // SelectNo is the chapter offset by 10; for example, chapter 3 gives 13.
        SerializedMonoSingleton<GameManager>.Instance.SelectNo = chapter + 10;

        // StopPreparation is also forced on when the StopPreparation PlayerPrefs key equals 1.
        var request = new Msg.DebugSceneJumpRequest
            {
                Mode = Msg.DebugSceneJumpRequest.Types.Mode.Load,
                Chapter = chapter,
                Scene = scene,
                StopPreparation = stopPreparation || PlayerPrefs.GetInt("StopPreparation") == 1,
                StopKotodamaSelect = stopKotodamaSelect
            };

        //ゲームの最初に戻る場合は必ず言霊選択はスキップする
        if (scene == 0 && chapter >= 0 && chapter <= 16)
            request.StopKotodamaSelect = true;

        // The URL flag follows only the argument, not the PlayerPrefs key used for the request.
        var setting = stopPreparation ? "?StopPreparation=true" : string.Empty;
        // For chapter 2, scene 5 and stopPreparation true, this gives
        // drs///TitlePage?scene=2:5:0?StopPreparation=true; the third part is always 0.
        string lastTimeUrl = $"drs///TitlePage?scene={chapter}:{scene}:0{setting}";
        InitializeTitleSelector.SetLastTimeUrl(lastTimeUrl);
        Debug.Log(lastTimeUrl);
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(request);
    }

    /// <summary>
    /// おまけゲームに遷移する場合に呼び出す。
    /// </summary>
    /// <param name="mode">遷移先のモード</param>
    /// <param name="defaultRequest">おまけ用のリクエストとして使用したいリクエストがあれば差し込む</param>
    public static void GotoOmake(Msg.Progress.Types.ePROGRESS mode, Msg.DebugSceneJumpRequest defaultRequest = null)
    {
        GameSetting.BootUrlProgress = mode;
        // A request passed in is changed in place and sent, so the caller's object gets
        // DebugStartOmakeGame set.
        var request = defaultRequest ?? new Msg.DebugSceneJumpRequest();
        request.DebugStartOmakeGame = mode;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(request);
    }

    public static void GotoGallery(Msg.Progress.Types.ePROGRESS mode)
    {
        // BootUrlProgress is stored before the jump request is written.
        GameSetting.BootUrlProgress = mode;
        var request = new Msg.DebugSceneJumpRequest
            {
                DebugStartGallery = mode,
            };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(request);
    }

    public static void SaveDataFullOpen()
    {
        var request = new Msg.DebugSaveDataRequest
        {
            AllOpen = true
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(request);
    }

    public static void SaveDataSupplyMax()
    {
        var request = new Msg.DebugSaveDataRequest
        {
            SupplyMax = true
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(request);
    }

    public static void SaveDataSupplyZero()
    {
        var request = new Msg.DebugSaveDataRequest
        {
            SupplyZero = true
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(request);
    }

    public static bool IsDebugCasino;

}
