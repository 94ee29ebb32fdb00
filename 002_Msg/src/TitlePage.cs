/*
 * When the title page finishes, waits for the GameManager singleton, applies optional debug jumps
 * from the page parameters, then navigates to DraTitle with a fade and cleared history. The
 * "scene" parameter drives a scene jump and is forwarded on the final navigation. The "omake"
 * parameter picks an extra mode.
 */
using System.Collections;
using UnityEngine;

public class TitlePage : Page
{
    public override IEnumerator OnFinishGoTo(PageOption opt)
    {
        // Polls one frame at a time until the GameManager singleton exists.
        while (!SerializedMonoSingleton<GameManager>.HasInstance)
        {
            yield return null;
        }

        string gotoSceneStr = opt.GetStringParam("scene");

        if (gotoSceneStr != null)
        {
            // The format is chapter:scenario[:scene]. For example, "3:2" gives chapter 3, scenario
            // 2, scene 0. Other part counts are ignored, and non-numeric parts make int.Parse
            // throw.
            string[] parameters = gotoSceneStr.Split(':');
            if (parameters.Length >= 2 && parameters.Length <= 3)
            {
                int chapter = int.Parse(parameters[0]);
                int scenarioIndex = int.Parse(parameters[1]);
                var sceneIndex = 0;
                if (parameters.Length >= 3) sceneIndex = int.Parse(parameters[2]);
                bool stopPreparation = opt.GetStringParam("StopPreparation") == "true";

                SpDebug.GotoScene(chapter, scenarioIndex, sceneIndex, stopPreparation, false);
            }
        }

        var omake = opt.GetStringParam("omake");
        if (omake != null)
        {
            // Matching is case-insensitive; unknown values do nothing.
            switch (omake.ToLower())
            {
                case "success":
                    SpDebug.GotoOmake(Msg.Progress.Types.ePROGRESS.ProgressSuccessMode,
                        new Msg.DebugSceneJumpRequest() { GoDraEventDrama = true });
                    break;
                case "rpg":
                    SpDebug.GotoOmake(Msg.Progress.Types.ePROGRESS.ProgressRpgMode, null);
                    break;
                case "ainori":
                    SpDebug.GotoOmake(Msg.Progress.Types.ePROGRESS.ProgressAinoriMode, null);
                    break;
            }
        }

        // Waits one extra frame only when the event drama view is inactive.
        if (DraEventDramaView.IsActive == false)
        {
            yield return null;
        }

        Close(opt.GetStringParam("scene"));
        yield break;
    }

    private void Close(string sceneStr)
    {
        // Without a scene, a saved preference decides whether to go to the main game.
        if (sceneStr == null)
        {
            var goMainGame = InitializeTitleSelector.GetBoolSavePref("InitializeTitleSelector.GoMainGame", false);
            if (goMainGame)
            {
                Browser.GoTo("DraTitle?scene=DraMainGame", new PageOption() { Fade = true, ClearHistory = true });
            }
            else
            {
                Browser.GoTo("DraTitle", new PageOption() { Fade = true, ClearHistory = true });
            }
        }
        else
        {
            Browser.GoTo("DraTitle?scene=" + sceneStr, new PageOption() { Fade = true, ClearHistory = true });
        }
    }
}
