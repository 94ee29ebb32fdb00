/*
 * A yes/no modal with square, rectangle and shop layouts, chosen on each activation from a
 * YesNoDialogueOption passed in Option.Param. OnActivateWidget hides all layouts and shows the
 * chosen one. It then sets up the buttons, the optional full-screen tap, size, text, font and
 * gamepad actions, and plays intro animations. Yes and No set ModalResult to true or false, play a
 * button animation and sound, and start the close animation through SPSC. isPlayingEnd lets only
 * the first of them take effect.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class YesNoDialogueModal : Modal
{
    public const string MODAL_KEY = "YesNoDialogueModal";

    public Button FullScreenButton;
    public YesNoDialogueModal.YesNoDialogueBase Square;
    public YesNoDialogueModal.YesNoDialogueBase Rectangle;
    public YesNoDialogueModal.ShopYesNoDialogueBase Shop;
    /// <summary>
    /// Assigned only in OnActivateWidget's switch and read by Yes and No for their button
    /// animations.
    /// </summary>
    private YesNoDialogueModal.YesNoDialogueBase CurrentWindowType;
    public SimpleAnimplayer SAplayer;
    /// <summary>
    /// Set by Yes or No so later presses, the auto-close timer or the cancel action are ignored.
    /// </summary>
    public bool isPlayingEnd;
    public SimpleGamePadCatcher SGPC;
    public SimplePlatformSubUiController SPSC;
	[Serializable]
	public class YesNoDialogueBase
	{
        public UnityEngine.UI.Image blackGround;
		public RectTransform Base;
		public TextMeshProUGUI Message;
		public TextMeshProUGUI YesButtonMessage;
		public TextMeshProUGUI NoButtonMessage;
		public UnityEngine.UI.Button YesButton;
		public UnityEngine.UI.Button NoButton;
	}

    [Serializable]
    public class ShopYesNoDialogueBase : YesNoDialogueBase
    {
        public UnityEngine.UI.Image ItemImage;
        public TextMeshProUGUI ItemName;
        public TextMeshProUGUI ChangeStatusText;
        public TextMeshProUGUI OriStatusValue;
        public TextMeshProUGUI NewStatusValue;
        public Sprite WeaponSprite;
        public Sprite ArmorSprite;
    }

	public override void OnActivateWidget(ModalOption Option)
	{
		// The result is false unless Yes runs.
		this.ModalResult = false;

        // Plays the intro only on active objects carrying UIPlayable, so hidden buttons are
        // skipped.
        void tryGetUiplayableAndPlayIn(GameObject gameObject)
        {
            if (gameObject == null)
                return;
            if (!gameObject.activeInHierarchy)
                return;
            var up = gameObject.GetComponent<UIPlayable>();
            if (up != null)
            {
                up.Play("fl_in");
            }
        }

        this.Square.Base.gameObject.SetActive(false);
        this.Rectangle.Base.gameObject.SetActive(false);
        this.Shop.Base.gameObject.SetActive(false);

        // A null Param only logs, leaving every layout hidden.
        if (Option.Param != null) 
        {
            var option = new YesNoDialogueOption();

            option.Set((YesNoDialogueOption)Option.Param);

            Debug.Log(((YesNoDialogueOption)Option.Param).yesNoWindowType.ToString());
            Debug.Log(option.yesNoWindowType.ToString());

            switch (option.yesNoWindowType)
            {
                case YesNoWindowType.Square:
                    CurrentWindowType = this.Square;
                    break;
                case YesNoWindowType.Rectangle:
                    CurrentWindowType = this.Rectangle;
                    break;
                case YesNoWindowType.Shop:
                    CurrentWindowType = this.Shop;
                    // The shop layout needs Param to be a ShopYesNoDialogueOption, since it is
                    // cast to that type.
                    option = new ShopYesNoDialogueOption();
                    ShopYesNoDialogueOption shopOption = option as ShopYesNoDialogueOption;
                    if (shopOption != null)
                    {
                        shopOption.Set((ShopYesNoDialogueOption)Option.Param);
                        SetShopDialogueMessage(shopOption);
                    }
                    break;

                default:
                    break;
            }

            this.CurrentWindowType.Base.gameObject.SetActive(true);

			CurrentWindowType.blackGround.enabled = option.UseBackGround;
			if (option.OnlyYes)
			{
				this.CurrentWindowType.NoButton.gameObject.SetActive(false);
			}
			// Full-screen mode hides both buttons and their container and shows one tap area.
			// Gamepad Enter disables that area and invokes its click once. Input opens after half
			// a second.
			if (option.UseFullScreenButton)
			{
				this.CurrentWindowType.NoButton.gameObject.transform.parent.gameObject.SetActive(false);
				this.CurrentWindowType.NoButton.gameObject.SetActive(false);
                this.CurrentWindowType.YesButton.gameObject.SetActive(false);
                this.FullScreenButton.gameObject.SetActive(true);

                SGPC.SetWaitForSecondToAllowGamePadInput(0.5f);
                SGPC.Enter_ButtonDownAction = delegate
                {
                    if (this.FullScreenButton.interactable)
                    {
                        this.SGPC.LockGamePadInputAndClearSelect(true);
                        this.FullScreenButton.interactable = false;
                        this.FullScreenButton.onClick.Invoke();
                    }
                };
                SGPC.BindDefaultButtonAndAutoSelect(this.FullScreenButton, 0.5f, true);
                // Zeroes the message container's size delta and position, so its size comes from
                // its anchors alone.
                var rt = this.CurrentWindowType.Message.transform.parent.GetComponent<RectTransform>();
                rt.sizeDelta = Vector2.zero;
                rt.anchoredPosition = Vector2.zero;
			}
			else
			{
				SGPC.BindDefaultButtonAndAutoSelect(this.CurrentWindowType.YesButton, 0.5f, false);
			}

			// Size is parsed from the enum member's name as X<width>_Y<height>; for example, a
			// member named X640_Y360 would give 640 by 360. The en-US culture makes parsing
			// independent of the device's decimal separator.
			if (option.yesNoWindowType == YesNoWindowType.Square && option.UesSizeMockup != YesNoSzieType.None && option.UesSizeMockup<YesNoSzieType.ENUM_COUNT)
			{
				string[] valueSb = option.UesSizeMockup.ToString().Split('_');
				var culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

				this.CurrentWindowType.Base.sizeDelta =new Vector2( float.Parse(valueSb[0].Replace("X",string.Empty),culture),
                    float.Parse(valueSb[1].Replace("Y", string.Empty),culture));
			}

            this.CurrentWindowType.Message.text = option.Message;

            // AutoCloseTime >= 0 schedules Yes. Yes cancels the pending invoke, so a manual press
            // does not fire it a second time.
            if (option.UseFullScreenButton && option.AutoCloseTime>=0)
            {
                Invoke("Yes", option.AutoCloseTime);
            }

            tryGetUiplayableAndPlayIn(this.CurrentWindowType.Base.gameObject);
            tryGetUiplayableAndPlayIn(this.CurrentWindowType.NoButton.gameObject);
            tryGetUiplayableAndPlayIn(this.CurrentWindowType.YesButton.gameObject);
            // Cancel maps to Yes when only one choice is visible, otherwise to No.
            SetSGPCButtonEvent(option.UseFullScreenButton||option.OnlyYes);


            // ENUM_COUNT means no override. Otherwise the language swappers are disabled so they
            // do not overwrite the forced font and the yes/no texts.
            if (option.UseSpecificLanguage != LanguageKey.ENUM_COUNT)
            {
                this.CurrentWindowType.Message.GetComponent<SimpleLanguageSwaper>().enabled = false;
                this.CurrentWindowType.YesButtonMessage.GetComponent<SimpleLanguageSwaper>().enabled = false;
                this.CurrentWindowType.NoButtonMessage.GetComponent<SimpleLanguageSwaper>().enabled = false;
                var font = DataConvertBase<CommonTextManager>.Instance.AllLanguageFontSettings[(int)option.UseSpecificLanguage].mainFontAsset;
                this.CurrentWindowType.Message.font = font;
                this.CurrentWindowType.YesButtonMessage.font = font;
                this.CurrentWindowType.NoButtonMessage.font = font;
                this.CurrentWindowType.YesButtonMessage.text = DataConvertBase<CommonTextManager>.Instance.IkuseiAllDic["yes"][option.UseSpecificLanguage];
                this.CurrentWindowType.NoButtonMessage.text = DataConvertBase<CommonTextManager>.Instance.IkuseiAllDic["no"][option.UseSpecificLanguage];
            }
        }
        else
        {
            Debug.Log("Param Is Null");
        }
	}

    private void SetSGPCButtonEvent(bool useFullScreenButton)
    {
        SGPC.Cancel_ButtonDownAction = delegate
        {
            if (useFullScreenButton)
            {
                Yes();
            }
            else
            {
                No();
            }
        };
    }

    /// <summary>
    /// The item image is picked by comparing ChangeStatus with the localized attack and defense
    /// labels. Otherwise it uses the supplied sprite, or the image is hidden when none is supplied.
    /// When both status values are -1, the status row is hidden.
    /// </summary>
    private void SetShopDialogueMessage(ShopYesNoDialogueOption option)
    {
        var currentDia = this.CurrentWindowType as ShopYesNoDialogueBase;

        if (currentDia != null)
        {
            if (option.ChangeStatus== DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_buy_atk"))
            {
                currentDia.ItemImage.sprite = currentDia.WeaponSprite;
            }
            else if (option.ChangeStatus == DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_buy_def"))
            {
                currentDia.ItemImage.sprite = currentDia.ArmorSprite;
            }
            else if (option.ItemImageSprite!=null)
            {
                currentDia.ItemImage.sprite = option.ItemImageSprite;
            }
            else
            {
                currentDia.ItemImage.gameObject.SetActive(false);
            }

            currentDia.ItemName.text = option.ItemName;

            if (option.OriStatusValue == -1 && option.NewStatusValue == -1)
            {
                currentDia.ChangeStatusText.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                currentDia.ChangeStatusText.text = option.ChangeStatus;
                currentDia.OriStatusValue.text = option.OriStatusValue.ToString();
                currentDia.NewStatusValue.text = option.NewStatusValue.ToString();
            }


        }
    }


    public override void OnFinishWidget(ModalOption Option)
    {
        base.OnFinishWidget(Option);
    }

    public void Yes()
	{
        if (isPlayingEnd)
            return;

        ButtonPlayOk(this.CurrentWindowType.YesButton.gameObject);
        // Stops a pending auto-close so Yes does not run again from the timer.
        CancelInvoke("Yes");
        AudioSystem.PlaySe("V3_SE_001", false);

		isPlayingEnd = true;
		ModalResult = true;

        //新しくOutをかける
        PlayClose();
	}


	public void No()
	{
        if (isPlayingEnd)
            return;
        ButtonPlayOk(this.CurrentWindowType.NoButton.gameObject);
        AudioSystem.PlaySe("V3_SE_004", false);
        isPlayingEnd = true;
		ModalResult = false;
        PlayClose();

    }

    /// <summary>
    /// Plays the fl_ok animation only when the object is active and has UIPlayable.
    /// </summary>
    private void ButtonPlayOk(GameObject t)
    {
        if (t == null)
            return;

        if (!t.activeInHierarchy)
            return;

        var ho = t.GetComponent<UIPlayable>();
        if (ho != null)
        {
            ho.Play("fl_ok");
        }
    }

    public void PlayClose()
    {
        //全部の梯子をplayout
        SPSC.AllTopLevelPlayOut();
    }

    /// <summary>
    /// Closes the modal through the base Close, passing null.
    /// </summary>
    public void DoClose()
    {
        this.Close(null);
    }
}
