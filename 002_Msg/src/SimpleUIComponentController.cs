/*
 * Adapts a screen to the input mode once, in Awake. The console group is activated for gamepad
 * play and the mobile group for touch, and event triggers are enabled only for gamepad. On touch,
 * button highlight looks are neutralised. List items get the height set for the active group.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SimpleUIComponentController : MonoBehaviour
{
    public UiComponent ConsoleGroup;
    public UiComponent MobileGroup;
    public EventTrigger[] EventTriggers;
    public Button[] HighlightAnimate;
    public GridLayoutGroup GridLayoutElement;
    public RectTransform ListItemTargtet;

    private void Awake()
    {
        ConsoleGroup.SetActive(!GameSetting.IsTouchMode);
        MobileGroup.SetActive(GameSetting.IsTouchMode);
        SetEventTrigger();
        SetBtnHighlightAnimate();
        ResetListItemHeight();
    }

    private void Start()
    {
    }

    private void SetEventTrigger()
    {
        for (var i = 0; i < EventTriggers.Length; i++) EventTriggers[i].enabled = !GameSetting.IsTouchMode;
    }

    private void SetBtnHighlightAnimate()
    {
        for (var i = 0; i < HighlightAnimate.Length; i++)
        {
            // On touch, the highlighted state copies the Normal trigger, the normal colour and the
            // current sprite, so a tapped button shows no highlight; this needs each targetGraphic
            // to be an Image.
            if (!GameSetting.IsTouchMode)
            {
                HighlightAnimate[i].animationTriggers.highlightedTrigger = "Highlighted";
            }
            else
            {
                HighlightAnimate[i].animationTriggers.highlightedTrigger = "Normal";
                var _colors = HighlightAnimate[i].colors;
                _colors.highlightedColor = _colors.normalColor;
                HighlightAnimate[i].colors = _colors;
                var _spriteState = HighlightAnimate[i].spriteState;
                _spriteState.highlightedSprite = ((Image)HighlightAnimate[i].targetGraphic).sprite;
                HighlightAnimate[i].spriteState = _spriteState;
            }
        }
    }

    private void ResetListItemHeight()
    {
        var height = GameSetting.IsTouchMode
            ? MobileGroup.ListItemHeight
            : ConsoleGroup.ListItemHeight;
        // A ListItemHeight of 0 leaves sizes unchanged. Otherwise a grid's cell height is set, or,
        // when no grid is assigned, the height of ListItemTargtet.
        if (height == 0) return;

        if (GridLayoutElement != null)
        {
            var cellSize = GridLayoutElement.cellSize;
            cellSize.y = height;
            GridLayoutElement.cellSize = cellSize;
        }
        else if (ListItemTargtet != null)
        {
            ListItemTargtet.SetSizeY(height);
        }
    }

    /// <summary>
    /// Set of UI elements that belong to one input mode and are switched on or off together.
    /// </summary>
    [Serializable]
    public class UiComponent
    {
        public GameObject[] UiObj;
        public Button[] ButtonClickEvents;
        public UIPlayable[] UIPlayables;
        public Button[] Buttons;
        public Image[] Images;
        public int ListItemHeight;
        private bool active_;

        public void SetActive(bool active)
        {
            // Stored first, because every helper reads active_ rather than taking a parameter.
            active_ = active;
            SetUiObj();
            SetImageEnable();
            SetButtonClickEvents();
            SetUiPlayables();
        }

        private void SetUiObj()
        {
            for (var i = 0; i < UiObj.Length; i++) UiObj[i].SetActive(active_);
        }

        private void SetImageEnable()
        {
            for (var i = 0; i < Images.Length; i++) Images[i].enabled = active_;
        }

        private void SetButtonClickEvents()
        {
            // Deactivating removes all onClick listeners from ButtonClickEvents, and activating
            // adds none back, so removed listeners stay gone.
            if (!active_)
                for (var j = 0; j < ButtonClickEvents.Length; j++)
                    ButtonClickEvents[j].onClick.RemoveAllListeners();

            for (var i = 0; i < Buttons.Length; i++) Buttons[i].enabled = active_;
        }

        private void SetUiPlayables()
        {
            for (var i = 0; i < UIPlayables.Length; i++) UIPlayables[i].enabled = active_;
        }
    }
}
