/*
 * Modal for choosing which skill to replace. For each skill pack in the parameter it takes a
 * pooled row, fills it and chains the rows' up/down gamepad navigation. Clicking a row plays
 * "fl_ok", then SelectReplaceSkill highlights that row and opens a yes/back dialogue.
 * SendReplaceSkill returns the chosen skill's GroupId and Cancel returns -1. Both only start a
 * random closing animation through SAplayer; the actual close happens in DoClose.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReplaceSkillModal : Modal
{
    public PoolBehaviour SkillObj;
    
    private List<Button> buttons = new List<Button>();

    public Sprite OnSelectSprite;
    public Sprite UnSelectSprite;
    
    public GameObject CheckDialogueContainer;
    public Button CheckDialogueYesButton;
    public Button CheckDialogueBackButton;
    
    public ReplaceSkillInfo LastSelectSkill;
    
    public SimpleAnimplayer SAplayer;
    
    public SimpleGamePadCatcher SGPC;
    
    public SimplePlatformSubUiController SPSC;

    public RectTransform MainContainerRectTransform;
    public CanvasGroup MainContainerCanvasGroup;
    
    public override void OnActivateWidget(ModalOption Option)
    {
        SettingMainContainerSize();
        var param = new List<DraCharacterSkill.SkillNamePack>();
        // The parameter must be a List of SkillNamePack; this replaces the empty list created just
        // above.
        param = (List<DraCharacterSkill.SkillNamePack>)Option.Param;
        buttons = new List<Button>();
        for (int i = 0; i < param.Count; i++)
        {
            var skillObj= SkillObj.LoadOrCreate(null);
            skillObj.SetActive(true);
            UIPlayable uiplayable = skillObj.GetComponent<UIPlayable>();
            
            // Rows are registered with the "Main" sub-UI group only outside touch mode, and only
            // when they carry a UIPlayable.
            if (!GameSetting.IsTouchMode && uiplayable != null)
            {
                SPSC.AddUiLowLevelUI("Main", uiplayable);
            }
            ReplaceSkillInfo tmpInfo = skillObj.GetComponent<ReplaceSkillInfo>();
            tmpInfo.SetSkillInfo(param[i]);

            // The listener captures this row's tmpInfo and uiplayable. It clears the gamepad
            // selection and blocks raycasts so no other row can be pressed while "fl_ok" plays.
            // The selection is applied only when that animation finishes.
            tmpInfo.button.onClick.AddListener(
                () =>
                {
                    SGPC.ClearSelectButton();
                    MainContainerCanvasGroup.blocksRaycasts = false;
                    uiplayable.Play("fl_ok", () => { SelectReplaceSkill(tmpInfo); });
                });
            buttons.Add(tmpInfo.button);
            // The first row gets default focus, after a 0.5 second delay.
            if (i == 0)
            {
                SGPC.BindDefaultButtonAndAutoSelect(tmpInfo.button, 0.5f);
            }
            
        }
        // A single row gets no navigation at all, so no direction moves focus off it.
        if (buttons.Count == 1)
        {
            var Nav = buttons[0].navigation;
            Nav.mode = Navigation.Mode.None;
            buttons[0].navigation = Nav;
            return;
        }
        
        // Links each pair of neighbours. With three rows, 0 goes down to 1, 1 goes up to 0 and
        // down to 2, and 2 goes up to 1. The top row's up and the bottom row's down keep their
        // existing settings.
        for (int i = 0; i < buttons.Count; i++)
        {
            if (i > 0)
            {
                int lastIndex = i - 1;
                var btnLastNav = buttons[lastIndex].navigation;
                btnLastNav.selectOnDown = buttons[i];
                buttons[lastIndex].navigation = btnLastNav;
                var btnNav = buttons[i].navigation;
                btnNav.selectOnUp = buttons[lastIndex];
                buttons[i].navigation = btnNav;
            }
        }

        // Local helper called at the start of OnActivateWidget; only in touch mode it sets the
        // main container's height to 760.
        void SettingMainContainerSize()
        {
            if (GameSetting.IsTouchMode)
            {
                MainContainerRectTransform.SetSizeY(760.0f);
            }
        }
    }

    public void SelectReplaceSkill(ReplaceSkillInfo info)
    {
        // Resets the previously chosen row's sprite, and in touch mode its idle animation, before
        // the new choice is highlighted.
        if (LastSelectSkill != null)
        {
            LastSelectSkill.button.GetComponent<Image>().sprite = UnSelectSprite;
            if (GameSetting.IsTouchMode)
            {
                LastSelectSkill.GetComponent<UIPlayable>().Play("fl_wait");
            }
        }

        info.GetComponent<UIPlayable>().Play("fl_wait_on");
        LastSelectSkill = info;
        LastSelectSkill.button.GetComponent<Image>().sprite = OnSelectSprite;
        OpenDialogue();
    }
    
    private void OpenDialogue()
    {
        CheckDialogueContainer.SetActive(true);
        SGPC.BindDefaultButtonAndAutoSelect(CheckDialogueYesButton, 0.0f);
        SPSC.LowLevelDoPlay("Dialogue", "fl_in");
        // While the dialogue is open, the gamepad cancel button acts like pressing the dialogue's
        // back button.
        SGPC.Cancel_ButtonDownAction = () => { CheckDialogueBackButton.onClick.Invoke(); };
    }

    public void SendReplaceSkill()
    {
        // Reports the chosen skill's GroupId; LastSelectSkill must already have been set by
        // SelectReplaceSkill.
        ModalResult = LastSelectSkill.Data.GroupId;
        PlayClose();
    }
    
    public void Cancel()
    {
        // -1 signals to the caller that nothing was replaced.
        ModalResult = -1;
        PlayClose();
    }
    
    /// <summary>
    /// Undoes what the row click and OpenDialogue set up: it hides the dialogue, unlocks gamepad
    /// input, re-enables raycasts and removes the cancel mapping.
    /// </summary>
    public void CloseDialogue()
    {
        CheckDialogueContainer.SetActive(false);
        SGPC.ClearLastSelect();
        SGPC.UnlockGamePadInput();
        MainContainerCanvasGroup.blocksRaycasts = true;
        if (LastSelectSkill != null)
        {
            // Returns focus to the last chosen row; without a previous choice it goes to the first
            // row.
            SGPC.BindDefaultButtonAndAutoSelect(LastSelectSkill.button, 0.0f);
            if (GameSetting.IsTouchMode)
            {
                LastSelectSkill.GetComponent<UIPlayable>().Play("fl_wait");
            }
        }
        else
        {
            SGPC.BindDefaultButtonAndAutoSelect(buttons[0], 0.0f);
        }
        SGPC.Cancel_ButtonDownAction = null;
    }

    public void PlayClose()
    {
        // Only starts the closing animation; DoClose performs the actual close.
        SAplayer.PlayRandomAnimOnEnd();
    }
    
    public void DoClose()
    {
        Close();
    }
}
