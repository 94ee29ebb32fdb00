/*
 * Decides, labels and handles an entrance button. When the player stands on a masu whose type name
 * contains "Entrance" and has moves left, a CurrentMapName of 0 selects IntoDungeon and any other
 * value selects OutToMainMap. InitializeButtonSetting applies the mode, the label and the fade-in.
 * OnButtonClick sets BlockMasuCheck while a yes/no modal asks for confirmation, and clears it once
 * the modal is answered.
 */
using UnityEngine;
using TMPro;

public class PassingEntranceButtonController : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI textMesh;

    [SerializeField]
    private UIPlayable uiPlayable;

    [SerializeField]
    private CanvasGroup canvasGroup;

    public enum PassingModes
    {
        IntoDungeon = 0,
        OutToMainMap,
    }

    public PassingModes PassingMode { get; private set; }

    /// <summary>
    /// Both predicates share the Entrance and move-count tests and differ only in the map check, so
    /// at most one of them is true at a time.
    /// </summary>
    private bool NeedShowOutToBtn => 
        DRAGameMaster.Instance.mapLoader.CurrentMapName != 0 &&
        DRAGameMaster.Instance.Player.currentStopMasu.masuType.ToString().Contains("Entrance") &&
        DRAGameMaster.Instance.canMoveAmount != 0;

    private bool NeedShowIntoBtn =>
        DRAGameMaster.Instance.mapLoader.CurrentMapName == 0 &&
        DRAGameMaster.Instance.Player.currentStopMasu.masuType.ToString().Contains("Entrance") &&
        DRAGameMaster.Instance.canMoveAmount != 0;

    public bool NeedShowButton => NeedShowOutToBtn || NeedShowIntoBtn;

    public void InitializeButtonSetting() {
        if(NeedShowIntoBtn) {
            InitializeForIntoDungeon();
        }
        else if(NeedShowOutToBtn) {
            InitializeForOutToMainMap();
        }
        else {
            // Returning here skips enabling input and playing fl_in, so the button keeps whatever
            // state it already had.
            Debug.LogError("Did not need show PassingEntranceButton , Please check!");
            return;
        }

        // Input is re-enabled here because HideButton and OnButtonClick turn blocksRaycasts off.
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
        uiPlayable.Play("fl_in");
    }

    private void InitializeForIntoDungeon() {
        PassingMode = PassingModes.IntoDungeon;

        // The label is read from the IkuseiAll language group: btn_enter here and btn_esc in the
        // other mode.
        textMesh.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "btn_enter");
        Debug.Log("InitializeForIntoDungeon" + textMesh.text);
    }

    private void InitializeForOutToMainMap() {
        PassingMode = PassingModes.OutToMainMap;

        textMesh.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "btn_esc");
        Debug.Log("InitializeForOutToMainMap" + textMesh.text);
    }

    public void ShowButton() {
        // Alpha below 1 marks a button that is not fully shown. InitializeButtonSetting then sets
        // the mode and label, and plays fl_in again when a case matches.
        if (canvasGroup.alpha < 1) {
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
            uiPlayable.Play("fl_in");
            InitializeButtonSetting();
        }
    }

    public void HideButton() {
        if (canvasGroup.alpha > 0) {
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
            uiPlayable.Play("fl_stop");
        }
    }

    public void OnButtonClick() {
        // 關閉 Masu踩到的check，以一般指指流程處理完。
        DRAGameMaster.Instance.BlockMasuCheck = true;
        // Blocking raycasts stops repeat clicks while the dialog is open, and only a No answer
        // restores them.
        canvasGroup.blocksRaycasts = false;
        AudioSystem.Common_DecideSe();
        uiPlayable.Play("fl_ok");

        var yesNoDialogOption = new YesNoDialogueOption {
            yesNoWindowType = YesNoWindowType.Square,
            Message =
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_deguchi_battle_stop")
            + "\n"
            + DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_stop"),
        };

        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption()
        {
            Param = yesNoDialogOption,
        })
        .Then((res) => {
            // On Yes, move hints are removed, the player stops only if still on an Entrance masu,
            // and the dice modal closes if one exists.
            if (res) {
                CharacterMoveDirectionHint.Instance.RemoveAllHint();
                if (DRAGameMaster.Instance.Player.currentStopMasu.masuType.ToString().Contains("Entrance")) {
                    DRAGameMaster.Instance.Player.DoStop();
                }
                ThrowDiceModal.Instance?.DoClose();
            }
            else {
                canvasGroup.blocksRaycasts = true;
            }
            // Runs for either answer, releasing the block set at the start of the click.
            DRAGameMaster.Instance.BlockMasuCheck = false;
        });
    }


}
