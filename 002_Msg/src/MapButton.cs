/*
 * Shows the top map button image only while the exploration state for the current script mode, the
 * Ainori one or the regular one, is in big map mode.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一番上にあるMapボタンの画像制御
/// </summary>
public class MapButton : MonoBehaviour {
    public Image Image;

    public void Redraw(Msg.UpdateFrame mes)
    {
        var tansakuFlashManager = mes.WrdScriptManager.TansakuFlashManager;
        var tansaku = (mes.WrdScriptManager.Mode == Msg.WrdScriptManager.Types.Mode.WrdScriptAinori
          ? tansakuFlashManager.AinoriFlashManager.AinoriAdvTansaku
          : tansakuFlashManager.AdvFlashManager.AdvTansaku);

        bool isBig = tansaku.TansakuMapMode == Msg.AdvTansaku.Types.AdvTansakuMap.AtmMapBig;
        Image.enabled = isBig;
    }
}
