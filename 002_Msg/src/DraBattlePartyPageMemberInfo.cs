/*
 * Shows one member slot of the battle party page: ReSetInfo fills it from a character, or empties
 * it for null, and always resets its pick state. Clicks and selects are forwarded to
 * DraBattlePartyPage, and Pick and UnPick toggle the selection and focus frames, with the image
 * used depending on GameSetting.IsTouchMode.
 */
using UnityEngine;
using UnityEngine.UI;
using static CharacterGrothTable;

public class DraBattlePartyPageMemberInfo : MonoBehaviour
{
    public DraBattlePartyPage BattlePartyPage;
    public Image MyImg;
    public Button Self;
    public RawImage CharacterImg;
    public CharacterList characterList;

    public Image ConsoleSelectedImg;
    public Image TouchSelectedImg;
    public Image FocusImg;
    public bool isOnPick = false;

    /// <summary>
    /// 更新角色显示、背景图、状态等
    /// </summary>
    public void ReSetInfo(CharacterList character)
    {
        // Empty slot: the texture is removed and hidden, the None background is shown, and
        // characterList is cleared.
        if (character == null)
        {
            //没有对应的角色
            CharacterImg.texture = null;
            CharacterImg.SetAlpha(0);
            MyImg.sprite = BattlePartyPage.TeamMemberBG_None;
            characterList = null;
        }
        else
        {
            //有对应的角色
            string spriteId = character.SpriteId.PadLeft(3, '0');
            // For this sprite id with rarity U, a different texture id is loaded; characterList
            // still stores the original character.
            if (spriteId == "116" && character.CardRarity == DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_U)
            {
                spriteId = "117";//UR的小新射出去
            }
            CharacterImg.texture = CharacterDataManager.Instance.GetDotTextureById(spriteId);
            CharacterImg.SetAlpha(1);
            // The background follows InclinationType; any type other than the three cases keeps
            // whatever sprite the slot had before.
            characterList = character;

            //根据适性设定底图
            switch (character.InclinationType)
            {
                case DraIkuseiEnums.InclinationType.Sports:
                    MyImg.sprite = BattlePartyPage.TeamMemberBG_Sport;
                    break;
                case DraIkuseiEnums.InclinationType.Intelligence:
                    MyImg.sprite = BattlePartyPage.TeamMemberBG_Int;
                    break;
                case DraIkuseiEnums.InclinationType.Variety:
                    MyImg.sprite = BattlePartyPage.TeamMemberBG_Var;
                    break;
            }
        }

        // Every refresh ends unpicked, so a reused slot does not keep an old highlight.
        UnPick();
    }

    public void OnMemberClick()
    {
        BattlePartyPage.OnMemberClick(this);
    }

    public void OnMemberSelect()
    {
        BattlePartyPage.OnMemberSelect(this);

        //判断队员数量有没有达到队伍上限，选中音效
        if (this.GetId() - 1 < MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Count)
        {
            AudioSystem.PlaySe("DRA_SE_004");
        }
    }

    public void Pick()
    {
        isOnPick = true;
        // ShowSelectedImg chooses TouchSelectedImg or ConsoleSelectedImg by mode, and the focus
        // frame is added only outside touch mode; UnPick mirrors both steps.
        ShowSelectedImg();
        //不是平板模式下 要额外显示聚焦框
        if (!GameSetting.IsTouchMode)
        {
            ShowFocusImg();
        }
    }
    public void UnPick()
    {
        isOnPick = false;
        CloseSelectedImg();
        if (!GameSetting.IsTouchMode)
        {
            CloseFocusImg();
        }
    }
    public void ShowSelectedImg()
    {
        if (GameSetting.IsTouchMode)
        {
            TouchSelectedImg.enabled = true;
            return;
        }
        ConsoleSelectedImg.enabled = true;
    }
    public void CloseSelectedImg()
    {
        if (GameSetting.IsTouchMode)
        {
            TouchSelectedImg.enabled = false;
            return;
        }
        ConsoleSelectedImg.enabled = false;
    }
    public void ShowFocusImg()
    {
        FocusImg.enabled = true;
    }
    public void CloseFocusImg()
    {
        FocusImg.enabled = false;
    }

}
