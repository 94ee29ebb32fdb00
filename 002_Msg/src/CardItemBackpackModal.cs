/*
 * Shows the player's card bag as a list of pooled buttons, lets the player select one card, and
 * then uses or discards it. OnActivateWidget builds the buttons from the bag, wires gamepad
 * navigation and the cancel action, and picks use or discard mode from the option. SelectCard
 * records the chosen index in lastSelectId and shows or enables the use button depending on the
 * card type. OnUseCard removes that card, runs its effect when not discarding, and closes. Touch
 * mode keeps the use button visible and toggles whether it is interactable, while pad mode shows
 * and hides it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static IkuseiCardList;

public class CardItemBackpackModal : Modal
{
  [SerializeField]
  public List<IkuseiCardList.SimpleCard> cardList = new List<IkuseiCardList.SimpleCard>();
  [SerializeField]
  public PoolBehaviour CardItemObj;
  [SerializeField]
  public List<Button> buttons = new List<Button>();
  [SerializeField]
  public SimpleSEPlayer SEPlayer;
  [SerializeField]
  public TMPro.TextMeshProUGUI TitleText;
  [SerializeField]
  public TMPro.TextMeshProUGUI currentCardCountText;
  [SerializeField]
  public TMPro.TextMeshProUGUI maxCardCountText;
  [SerializeField]
  public UnityEngine.UI.Button FullScreenCloseButton;
  [SerializeField]
  public UnityEngine.UI.Button DoUseCardButton;
  [SerializeField]
  public GameObject DescriptionContainter;
  [SerializeField]
  public GameObject UseCardContainter;
  [SerializeField]
  public Vector2 UseCardContainerTouchModeSize;
  [SerializeField]
  public TMPro.TextMeshProUGUI Description;
  [SerializeField]
  public Sprite OnSelectSprite;
  [SerializeField]
  public Sprite UnSelectSprite;
  /// <summary>
  /// Index into cardList and buttons of the selected card; -1 means none is selected, which
  /// OnUseCard and both cancel actions check.
  /// </summary>
  private int lastSelectId = -1;
  /// <summary>
  /// True while the modal was opened to discard a card; it widens which card types can be chosen,
  /// and it makes PlayClose return early.
  /// </summary>
  private bool OnThrowCard;
  [SerializeField]
  public SimpleGamePadCatcher SGPC;
  [SerializeField]
  public SimplePlatformSubUiController SPSC;
  [SerializeField]
  public CanvasGroup CanvasGroup;

  public override void OnActivateWidget(ModalOption Option)
  {
    // -1 means no card was used; OnUseCard replaces it with the chosen index.
    this.ModalResult = -1;
    this.cardList = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag();
    for (int index = 0; index < this.cardList.Count; ++index)
    {
      GameObject gameObject = this.CardItemObj.LoadOrCreate((GameObject) null);
      gameObject.SetActive(true);
      // Copy the index so each click listener keeps its own value; a lambda that captured the for
      // variable would see the final Count for every button.
      int id = index;
      UnityEngine.UI.Button component = gameObject.GetComponent<UnityEngine.UI.Button>();
      this.buttons.Add(component);
      component.onClick.AddListener((UnityAction) (() => this.SelectCard(id)));
      component.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, this.cardList[index].m_ItemName);
      // Only the first card gets the initial gamepad focus.
      if (index == 0)
        this.SGPC.BindDefaultButtonAndAutoSelect(component, 0.5f, false);
    }
    // Navigation is a struct, so each one is copied, changed and assigned back. With one card,
    // right leads to the use button, and the use button gets no navigation of its own.
    if (this.buttons.Count == 1)
    {
      UnityEngine.UI.Navigation navigation1 = this.buttons[0].navigation;
      navigation1.selectOnRight = (UnityEngine.UI.Selectable) this.DoUseCardButton;
      UnityEngine.UI.Navigation navigation2 = this.DoUseCardButton.navigation;
      this.buttons[0].navigation = navigation1;
      navigation2.mode = UnityEngine.UI.Navigation.Mode.None;
      this.DoUseCardButton.navigation = navigation2;
    }
    else
    {
      // Each button is linked to the one before it: with three cards, 0 goes down to 1, 1 goes up
      // to 0 and down to 2, and 2 goes up to 1. Every button's right goes to the use button. With
      // no cards the loop does nothing.
      for (int index = 0; index < this.buttons.Count; ++index)
      {
        if (index > 0)
        {
          int index1 = index - 1;
          UnityEngine.UI.Navigation navigation3 = this.buttons[index1].navigation;
          navigation3.selectOnDown = (UnityEngine.UI.Selectable) this.buttons[index];
          navigation3.selectOnRight = (UnityEngine.UI.Selectable) this.DoUseCardButton;
          this.buttons[index1].navigation = navigation3;
          UnityEngine.UI.Navigation navigation4 = this.buttons[index].navigation;
          navigation4.selectOnUp = (UnityEngine.UI.Selectable) this.buttons[index1];
          navigation4.selectOnRight = (UnityEngine.UI.Selectable) this.DoUseCardButton;
          this.buttons[index].navigation = navigation4;
        }
      }
    }
    this.currentCardCountText.text = string.Format("{0}", (object) this.cardList.Count);
    // The count turns red only when it exceeds the maximum, so a count equal to the cap keeps its
    // default color.
    if (this.cardList.Count > DRAGameMaster.Instance.PlayerMaxCardStacks)
      this.currentCardCountText.color = UnityEngine.Color.red;
    this.maxCardCountText.text = string.Format("{0}", (object) DRAGameMaster.Instance.PlayerMaxCardStacks);
    // True switches to discard mode: the full-screen close button is disabled, the title and
    // confirm label change, and the use button gets no navigation.
    if (Option.GetBoolParam("RplaceCard", false))
    {
      this.FullScreenCloseButton.interactable = false;
      this.OnThrowCard = true;
      this.TitleText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_delete_card");
      this.DoUseCardButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_yn_delcard_yes");
      UnityEngine.UI.Navigation navigation = this.DoUseCardButton.navigation;
      navigation.mode = UnityEngine.UI.Navigation.Mode.None;
      this.DoUseCardButton.navigation = navigation;
      // In discard mode, cancel only returns focus from the visible use button to the selected
      // card; it never closes the modal.
      this.SGPC.Cancel_ButtonDownAction = (System.Action) (() =>
      {
        if (this.lastSelectId == -1 || !((Component) this.DoUseCardButton).gameObject.activeInHierarchy)
          return;
        this.CloseCurrentSelectCard(this.lastSelectId);
      });
    }
    else
    {
      this.TitleText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "card_shoji");
      this.DoUseCardButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_yn_usecard_yes");
      this.SGPC.Cancel_ButtonDownAction = (System.Action) (() =>
      {
        // Cancel backs out of an open use button only for card types ordered at or below the
        // usable type. Otherwise, or when nothing is selected, it hides the description in pad
        // mode and closes the modal.
        if (this.lastSelectId != -1 && ((Component) this.DoUseCardButton).gameObject.activeInHierarchy && this.cardList[this.lastSelectId].CardType <= DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE)
        {
          this.CloseCurrentSelectCard(this.lastSelectId);
        }
        else
        {
          if (!GameSetting.IsTouchMode && this.DescriptionContainter.gameObject.activeInHierarchy)
            this.DescriptionContainter.gameObject.SetActive(false);
          AudioSystem.PlaySe("V3_SE_004", false);
          this.PlayClose();
        }
      });
    }
    this.SettingTouchModeUi();
  }

  /// <summary>
  /// Touch mode resizes the use container and shows the use button disabled, with an empty
  /// description, until a usable card is chosen; pad mode starts with the description hidden.
  /// </summary>
  private void SettingTouchModeUi()
  {
    if (GameSetting.IsTouchMode)
    {
      this.UseCardContainter.GetComponent<RectTransform>().SetSize(this.UseCardContainerTouchModeSize.x, this.UseCardContainerTouchModeSize.y);
      this.DoUseCardButton.interactable = false;
      this.DoUseCardButton.gameObject.SetActive(true);
      Debug.Log((object) "set card btn active");
      this.DoUseCardButton.gameObject.GetComponent<UIPlayable>().Play("fl_disable");
      this.UseCardContainter.SetActive(true);
      this.DescriptionContainter.gameObject.SetActive(true);
      this.Description.text = "";
    }
    else
      this.DescriptionContainter.gameObject.SetActive(false);
  }

  /// <summary>
  /// Runs task once after time seconds by starting a local coroutine on this component.
  /// </summary>
  private void delayDoAction(System.Action task, float time)
  {
    this.StartCoroutine(Task());

    IEnumerator Task() { 
		yield return new WaitForSeconds(time);
		task.Invoke();
	}
  }

  /// <summary>
  /// Plays the cancel sound, hides the use panel and description in pad mode, and hands focus back
  /// to the card at lastSelectId, passing 0.1f.
  /// </summary>
  private void CloseCurrentSelectCard(int lastSelectId)
  {
    AudioSystem.PlaySe("V3_SE_004", false);
    if (!GameSetting.IsTouchMode)
    {
      this.DoUseCardButton.gameObject.SetActive(false);
      this.UseCardContainter.SetActive(false);
      this.DescriptionContainter.gameObject.SetActive(false);
    }
    this.SGPC.BindDefaultButtonAndAutoSelect(this.buttons[lastSelectId], 0.1f, false);
  }

  public void SelectCard(int id)
  {
    // Restores the previous button's sprite, and in touch mode its animation, before switching the
    // selection.
    if (this.lastSelectId != -1)
    {
      this.buttons[this.lastSelectId].GetComponent<Image>().sprite = this.UnSelectSprite;
      if (GameSetting.IsTouchMode)
        this.buttons[lastSelectId].gameObject.GetComponent<UIPlayable>().Play("fl_wait");
    }
    this.lastSelectId = id;
    // flag1 means the card can be used; flag2 means discard mode with one of three throwable
    // types. Either one enables the use button.
    bool flag1 = this.cardList[this.lastSelectId].CardType == DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE || this.cardList[this.lastSelectId].CardType == DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE_TIMEEND;
    bool flag2 = this.OnThrowCard && this.cardList[this.lastSelectId].CardType == DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_SELLABLE_CANTHROW || this.OnThrowCard && this.cardList[this.lastSelectId].CardType == DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_SELLABLE || this.OnThrowCard && this.cardList[this.lastSelectId].CardType == DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_UNSELLABLE_CANTHROW;
    Debug.Log((object) this.cardList[this.lastSelectId].CardType.ToString());
    if (flag1 | flag2)
    {
      AudioSystem.Common_DecideSe();
      if (!this.DoUseCardButton.interactable)
      {
        this.DoUseCardButton.interactable = true;
        this.DoUseCardButton.gameObject.GetComponent<UIPlayable>().Play("fl_wait");
      }
      if (!GameSetting.IsTouchMode)
      {
        this.SGPC.BindDefaultButtonAndAutoSelect(this.DoUseCardButton, 0f, false);
        this.UseCardContainter.SetActive(true);
        this.DoUseCardButton.gameObject.SetActive(true);
      }
    }
    else if (GameSetting.IsTouchMode)
    {
      // In touch mode an unusable card leaves the button visible but disabled.
      AudioSystem.Common_DecideSe();
      if (this.DoUseCardButton.interactable)
      {
        this.DoUseCardButton.interactable = false;
        this.DoUseCardButton.gameObject.GetComponent<UIPlayable>().Play("fl_disable");
      }
    }
    else
    {
      // In pad mode an unusable card plays the error sound and hides the use controls.
      AudioSystem.Common_ErrorSe();
      this.DoUseCardButton.gameObject.SetActive(false);
      this.UseCardContainter.SetActive(false);
    }
    if (!GameSetting.IsTouchMode)
      this.DescriptionContainter.gameObject.SetActive(true);
    // The description is shown for any selected card, usable or not.
    this.Description.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, this.cardList[this.lastSelectId].m_ItemDescription);
    this.buttons[this.lastSelectId].GetComponent<Image>().sprite = this.OnSelectSprite;
    if (!GameSetting.IsTouchMode)
      return;
    this.buttons[lastSelectId].gameObject.GetComponent<UIPlayable>().Play("fl_wait_on");
  }

  public void OnUseCard()
  {
    // flag stays true to close with the play-out; it turns false when the modal must vanish at
    // once.
    bool flag = true;
    // Interaction is blocked first, so no further press reaches the list while the card is used.
    this.CanvasGroup.interactable = false;
    if (this.lastSelectId != -1)
    {
      this.ModalResult = this.lastSelectId;
      // The card is removed from the bag before its effect runs; its entry is still read from
      // cardList afterwards.
      MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.RemoveCard(this.cardList[this.lastSelectId]);
      if (!this.OnThrowCard)
      {
        DraIkuseiEnums.Card card = (DraIkuseiEnums.Card) this.cardList[this.lastSelectId].m_ID;
        // Enum names containing Propertyup_ are queued in the card log for later; all other cards
        // are logged now.
        if (card.ToString().Contains("Propertyup_"))
          MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.SetWaitForAddCard(this.cardList[this.lastSelectId]);
        else
          MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.SetCard(this.cardList[this.lastSelectId]);
        this.SEPlayer.PlaySE("V3_SE_156");
        // The effect class is found by name: the third underscore-separated part of the enum name
        // plus Card, so a name a_b_Name_c gives NameCard. GetType throws when no such type exists,
        // and a name with fewer than three parts throws on the index.
        Type type = Type.GetType(card.ToString().Split('_')[2] + "Card", true);
        object instance = Activator.CreateInstance(type);
        // The class must have a SetInit method taking the card and a CardAction method returning
        // an IEnumerator; the coroutine is started on DRAGameMaster rather than on this modal.
        type.GetMethod("SetInit").Invoke(instance, new object[1]
        {
          (object) card
        });
        IEnumerator enumerator = (IEnumerator) type.GetMethod("CardAction").Invoke(instance, new object[0]);
        TalentPlanGame.Instance.CameraBackToCharacter(false);
        DRAGameMaster.Instance.StartCoroutine(enumerator);
        AudioSystem.PlaySe("V3_SE_157", false);
        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(8, (int) card);
        // When the camera target is more than 5 units from the player, the modal is hidden and
        // made non-interactive at once, then closed with DoClose, skipping the play-out.
        if ((double) Vector3.Distance(DRAGameMaster.Instance.CameraFollowAndAimTarget.position, DRAGameMaster.Instance.Player.GetPosition()) > 5.0)
        {
          flag = false;
          this.SGPC.LockGamePadInputAndClearSelect(true);
          this.CanvasGroup.alpha = 0.0f;
          this.CanvasGroup.interactable = false;
          this.CanvasGroup.blocksRaycasts = false;
        }
      }
      if ((bool) (UnityEngine.Object) TalentPlanGame.Instance)
        TalentPlanGame.Instance.CheckCommandButtons(true);
      // Cleared before closing because PlayClose returns early while it is set.
      this.OnThrowCard = false;
      if (flag)
        this.PlayClose();
      else
        this.DoClose();
    }
  }

  public void PlayClose()
  {
    // Locks pad input and disables interaction; in discard mode nothing more happens. Otherwise
    // the sub-UI controller plays its out animation when present, and without it the modal closes
    // right away.
    this.SGPC.LockGamePadInputAndClearSelect(true);
    this.FullScreenCloseButton.interactable = false;
    this.CanvasGroup.interactable = false;
    if (this.OnThrowCard)
      return;
    if ((bool) (UnityEngine.Object) this.SPSC)
      this.SPSC.AllTopLevelPlayOut();
    else
      this.DoClose();
  }

  public void DoClose() => this.Close((ModalOption) null);

  /// <summary>
  /// Animations play only on interactable buttons, so a disabled use button keeps its fl_disable
  /// state.
  /// </summary>
  public void SetBtnSelectAnimation(UnityEngine.UI.Button btn)
  {
    if (!btn.interactable)
      return;
    btn.gameObject.GetComponent<UIPlayable>().Play("fl_wait_on");
  }

  public void SetBtnDeSelectAnimation(UnityEngine.UI.Button btn)
  {
    if (!btn.interactable)
      return;
    btn.gameObject.GetComponent<UIPlayable>().Play("fl_wait");
  }

  /// <summary>
  /// Select events drive the animation only in pad mode; pointer events drive it only in touch mode
  /// with hover enabled.
  /// </summary>
  public void OnUseBtnSelect()
  {
    if (GameSetting.IsTouchMode)
      return;
    this.SetBtnSelectAnimation(this.DoUseCardButton);
  }

  public void OnUseBtnDeSelect()
  {
    if (GameSetting.IsTouchMode)
      return;
    this.SetBtnDeSelectAnimation(this.DoUseCardButton);
  }

  public void OnUseBtnPointerEnter()
  {
    if (!GameSetting.IsTouchMode || !GameSetting.IsUsingHover)
      return;
    this.SetBtnSelectAnimation(this.DoUseCardButton);
  }

  public void OnUseBtnPointerExit()
  {
    if (!GameSetting.IsTouchMode || !GameSetting.IsUsingHover)
      return;
    this.SetBtnDeSelectAnimation(this.DoUseCardButton);
  }
}
