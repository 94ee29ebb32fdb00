/*
 * Drives one entry of the battle menu. It plays a lock or wait animation, and it highlights the
 * entry when selected. The menu's shared lastSelectedInfoObj keeps only one entry highlighted at a
 * time. Clicks on unlocked entries are passed to the menu with BtnID. A flash coroutine runs a
 * change at the peak of the flash animation: either the subclass's updateInfo override or an
 * unlock.
 */
using DG.Tweening;
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraBattleMenuInfoObj : MonoBehaviour
{
    public TextMeshProUGUI TowerName;
    public GameObject ClearImg;
    public DraBattleMenu BattleMenu;
    public Button Btn;
    public string BtnID;
    private bool isLock;
    public UIPlayable UiPlayable;
    public UIPlayable FlashUiPlayable;
    public CanvasGroup FlashCanvasGroup;
    private string waitAnimationKey;
    private string waitOnAnimationKey;

    /// <summary>
    /// Setting this picks the "fl_lock" or "fl_wait" key pair and plays the idle key at once. Until
    /// it is first set, both key fields are null.
    /// </summary>
    public bool IsLock {
        get => this.isLock;
        set {
            this.isLock = value;
            string str = this.isLock ? "lock" : "wait";
            this.waitAnimationKey = $"fl_{str}";
            this.waitOnAnimationKey = $"fl_{str}_on";
            this.UiPlayable.Play(this.waitAnimationKey);
        }
    }

    /// <summary>
    /// In touch mode these hover-style calls do nothing, so selection happens only through OnClick.
    /// </summary>
    public void Select()
    {
        if (GameSetting.IsTouchMode)
            return;
        AudioSystem.Common_SelectSe();
        this.SelectThis();
    }

    public void DeSelect()
    {
        if (GameSetting.IsTouchMode)
            return;
        this.DeselectThis();
    }

    private void SelectThis()
    {
        // The previous entry is deselected before this one is recorded as the last selected, so
        // only one entry shows its "_on" animation.
        this.BattleMenu.lastSelectedInfoObj?.DeselectThis();
        this.UiPlayable.Play(this.waitOnAnimationKey);
        this.BattleMenu.lastSelectedInfoObj = this;
    }

    private void DeselectThis() => this.UiPlayable.Play(this.waitAnimationKey);

    /// <summary>
    /// A click always selects the entry. A locked entry only plays a sound, while an unlocked one
    /// forwards BtnID to the menu.
    /// </summary>
    public void OnClick()
    {
        this.SelectThis();
        if (this.IsLock)
        {
            AudioSystem.PlaySe("V3_SE_000");
        }
        else
        {
            if (GameSetting.IsTouchMode)
                AudioSystem.PlaySe("V3_SE_001");
            this.BattleMenu.ClickInfoBtn(this.BtnID);
        }
    }

    protected virtual void updateInfo()
    {
    }

    /// <summary>
    /// The action runs only once the overlay alpha reaches at least 0.98, so the change happens
    /// while it is hidden. The coroutine then checks every frame until the alpha fades to 0.
    /// </summary>
    private IEnumerator playingFlashing(Action flashingAction)
    {
        this.UiPlayable.Play("fl_flash");
        while ((double) this.FlashCanvasGroup.alpha < 0.980000019073486)
        {
            yield return null;
        }
        flashingAction();
        while ((double) this.FlashCanvasGroup.alpha > 0.0)
        {
            yield return null;
        }
    }

    public IEnumerator PlayUpdateInfoAnimate()
    {
        yield return this.playingFlashing(new Action(this.updateInfo));
    }

    public IEnumerator PlayUnLockInfoAnimate()
    {
        yield return this.playingFlashing((Action) (() => this.IsLock = false));
    }
}
