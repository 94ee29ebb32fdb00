/*
 * Shows a modal that compares a character's current stats and fragment counts with new values and
 * colors each pair by the direction of change. The caller passes a StatusChangeData through
 * ModalOption.Param. OnActivateWidget reads the old values from the user data and coin singletons
 * and fills one StatusChange row per stat. Closing takes two steps: the Enter handler calls
 * PlayClose, which starts a closing animation, and DoClose separately refreshes the character
 * status and closes the modal.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StatusChangeData {
    public CharacterPropertyBase.CharacterBaseProperty NewProperty = new CharacterPropertyBase.CharacterBaseProperty();
    public FragmentInfo NewFragmentInfo = new FragmentInfo();
    public string Message = "";
    public class FragmentInfo
    {
        public int Red;
        public int Blue;
        public int Green;
    }
}

public class CharacterStatusChangeModal : Modal
{
    public const string MODAL_KEY = "CharacterStatusChangeModal";

    public Color UpColor, DownColor;

    public SimpleAnimplayer SAplayer;
    [System.Serializable]
    public class StatusChange
    {
        public TextMeshProUGUI StartValue, NewValue;
        public Image GrowTriangle;
        /// <summary>
        /// With allowZero false, a new value of 0 is shown as the start value, so start 12 and new
        /// 0 displays 12 and 12. When the two values are equal, neither color branch runs and the
        /// text and triangle keep whatever colors they already had.
        /// </summary>
        public void SetValue(int startValue, int newValue, Color downColor, Color upColor,bool allowZero=true)
        {
            if(!allowZero && newValue == 0)
            {
                newValue = startValue;
            }
            StartValue.text = startValue.ToString();
            NewValue.text = newValue.ToString();
            if(newValue < startValue)
            {
                NewValue.color = downColor;
                GrowTriangle.color = downColor;
            }
            else if(newValue > startValue)
            {
                NewValue.color = upColor;
                GrowTriangle.color = upColor;
            }
        }
    }
    public StatusChange Lv, Hp, CpStart, CpRecover, Str, Vit, Int,
        Ent, Agi, Lck, FragmentRed, FragmentBlue, FragmentGreen;

    public Image CharacterImage;
    public TextMeshProUGUI Message;

    public SimpleGamePadCatcher SGPC;
    public override void OnActivateWidget(ModalOption Option)
    {
        checkCharacterImgPosition();
        AudioSystem.PlaySe("V3_SE_158");
        ModalResult = true;
        CharacterGrothTable.CharacterList d = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo;
        DataConvertBase<CharacterDataManager>.Instance.GetBustupSpriteById(CharacterImage, d.Tag, d.SpriteId.PadLeft(3, '0'), (d.CardRarity == DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_S) ? "500" : "000", CharacterDataManager.resizeType.UseNativeSize);
        CharacterImage.rectTransform.localScale = Vector3.one;
        // Param must be a StatusChangeData, or the cast throws.
        StatusChangeData data = (StatusChangeData)Option.Param;
        Debug.Log(" New Property => " + data.NewProperty.ToJSON());
        CharacterPropertyBase.CharacterBaseProperty oldProperty = new CharacterPropertyBase.CharacterBaseProperty();
        // The "before" values come from the full property without equipment, then go through
        // CheckLimit against the wakuwaku effect's MaxProperty.
        oldProperty.Set(MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithoutEquipment(true, -1), true);
        oldProperty.CheckLimit(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.MaxProperty);
        // Every row passes allowZero false, so any new stat left at 0 shows as unchanged.
        Lv.SetValue(oldProperty.GetLv(), data.NewProperty.GetLv(), DownColor, UpColor, false);
        Hp.SetValue(oldProperty.GetHp(), data.NewProperty.GetHp(), DownColor, UpColor, false);
        CpStart.SetValue(oldProperty.GetCp(), data.NewProperty.GetCp(), DownColor, UpColor, false);
        CpRecover.SetValue(oldProperty.GetCpRecove(), data.NewProperty.GetCpRecove(), DownColor, UpColor, false);
        Str.SetValue(oldProperty.GetStr(), data.NewProperty.GetStr(), DownColor, UpColor, false);
        Vit.SetValue(oldProperty.GetVit(), data.NewProperty.GetVit(), DownColor, UpColor, false);
        Int.SetValue(oldProperty.GetInt(), data.NewProperty.GetInt(), DownColor, UpColor, false);
        Ent.SetValue(oldProperty.GetEnd(), data.NewProperty.GetEnd(), DownColor, UpColor, false);
        Agi.SetValue(oldProperty.GetAgi(), data.NewProperty.GetAgi(), DownColor, UpColor, false);
        Lck.SetValue(oldProperty.GetLck(), data.NewProperty.GetLck(), DownColor, UpColor, false);
        // The old fragment counts are the coin manager's current amounts for each fragment type.
        FragmentRed.SetValue(DRACoinManager.Instance.GetDataByEnum(FragmentType.Red), data.NewFragmentInfo.Red, DownColor, UpColor, false);
        FragmentBlue.SetValue(DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue), data.NewFragmentInfo.Blue, DownColor, UpColor, false);
        FragmentGreen.SetValue(DRACoinManager.Instance.GetDataByEnum(FragmentType.Green), data.NewFragmentInfo.Green, DownColor, UpColor, false);
        Message.text = data.Message;
        TalentPlanGame.Instance.UpdateAllUi();
        // Input is locked and only reopened after 0.25 seconds, so the modal cannot close on a
        // press that happens as it opens.
        SGPC.LockGamePadInput();
        SGPC.SetWaitForSecondToAllowGamePadInput(0.25f);
        // The handler clears itself after running, so later Enter presses do not call PlayClose
        // again.
        SGPC.Enter_ButtonDownAction = () =>
        {
            SGPC.LockGamePadInputAndClearSelect(true);
            AudioSystem.PlaySe("V3_SE_001");
            PlayClose();
            SGPC.Enter_ButtonDownAction = null;
        };
    }

    void checkCharacterImgPosition()
    {
        // The image is shifted only on 4:3 screens; on other ratios its anchored position is left
        // as it is.
        if(GameSetting.Is43Ratio)
        {
            CharacterImage.rectTransform().SetAnchoredPositionX(-440);
        }
    }
    public void PlayClose()
    {
        SAplayer.PlayRandomAnimOnEnd();
    }
    public void DoClose()
    {
        ModalResult = true;
        // This uses Unity's object truth check, so the status update is skipped when no
        // TalentPlanGame instance exists.
        if (TalentPlanGame.Instance)
        {
            TalentPlanGame.Instance.UpdateCharacterStatus();
        }
        Close(null);
    }
}
