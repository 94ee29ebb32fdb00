/*
 * Decides which browser chrome (back, menu, map, exit and next buttons, the full-screen curtain
 * and the VR curtain) is shown by stacking several AppBrowserState layers and merging them into
 * one result. Page changes, ScreenLocker modals, the top-level show/hide/release calls, the active
 * GameManager views and native CurtainStatus messages each write only their own layer. redraw
 * rebuilds the merged state and turns it into per-button enabled flags. Update then fades each
 * button toward its flag every frame. The curtain fade runs as a coroutine that redrawCurtain
 * restarts, so at most one fade is tracked at a time.
 */
using DG.Tweening;
using Msg;
using RectCurtain;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AppBrowser : MonoSingleton<AppBrowser>, Browser.IPageListener {

	public static bool DebugHideUI = false;
	public static float ButtonAlphaControlSpeed = 10.0f;
	public static float ButtonAlphaControlDelay = 0.2f;

	public PageBackgroundImage BackgroundImage;

	public GameObject ViewHolder;
	public GameObject BackButton;
	public GameObject MenuButton;
	public MapButton MapButton;
	public GameObject ExitButton;
	public GameObject NextButton;

	public CanvasGroup RectCurtain;
	public CanvasGroup RectVrCurtain;
	public CurtainManager CurtainManager;

	
	private CanvasGroup vrCurtain_;


	private bool isCurtain_;

	private AppBrowserState stat_;
	/// <summary>
	/// One layer per source; redraw merges them in a fixed order, so a value overridden in a later
	/// layer wins over an earlier one.
	/// </summary>
	private AppBrowserState statByPage_ = new AppBrowserState();
	private AppBrowserState statByNative_ = new AppBrowserState();
	private AppBrowserState statByModal_ = new AppBrowserState();
	private AppBrowserState statByTopLevel_ = new AppBrowserState();
	/// <summary>
	/// A negative value means no custom time is set, so CurtainFade uses its 0.5 s default.
	/// </summary>
	private float curtainFadeTime_ = -1;

	private IEnumerator curtainFadeProcess;

	private bool isSkipCurtainFade;

	public struct StateListItem {
		public string Name;
		public AppBrowserState State;
	}

	public AppBrowserState GetStatByTopLevel() {
		return statByTopLevel_;
	}

	public AppBrowserState GetStatByModal() {
		return statByModal_;
	}

	public void Start() {
		redraw();
	}

	public void GameUpdate(CurtainStatus mes) {
		showCurtainByNative(mes.IsShowCurtain);
	}

	public void GameUpdate(UpdateFrame mes) {
		ShowVrCurtain(mes.WrdScriptManager.TansakuFlashManager.IsVr);
		MapButton.Redraw(mes);
		redraw();
	}

	public void BeforeChange(PageOption opt) {
		// NOTE: 前の履歴にページがあれば戻るボタンを有効化する
		var hasHistory = MonoSingleton<Browser>.Instance.GetHistory().Count > 1;
		// The back button is enabled only when the page option asks for it and history holds more
		// than the current page. Clicking it goes back.
		statByPage_.ShowBackButton = Mergeable.Create<System.Action>(opt.ShowBackButton && hasHistory, () => Browser.Back());
		// With history, the menu button is forced off; without history, this layer defers to the
		// other layers.
		statByPage_.ShowMenuButton = hasHistory ? (Mergeable<bool>)false : Mergeable.Inherit<bool>();
		redraw();
	}

	public IEnumerator Fadeout(PageOption opt) {
		yield return null;
	}

	public IEnumerator Fadein(PageOption opt) {
		yield return null;
	}

	public IEnumerator BeforeLoadPage(PageOption opt) {
		yield return null;
	}

	public IEnumerator AfterLoadPage(PageOption opt) {
		return null;
	}

	public IEnumerator AfterActivate(PageOption opt) {
		BackgroundImage.SetColor(opt.BackgroundColor);
		return null;
	}

	public bool IsBackButton() {
		// An override holding a null action means the button is explicitly hidden, so both
		// conditions are required.
		if (stat_.ShowBackButton.Overrided && stat_.ShowBackButton.Value != null) {
			return true;
		}
		return false;
	}

	public void OnBackButtonClick() {
		// An overridden null action makes the click do nothing. Plain browser back is used only
		// when no layer overrode the button.
		if (stat_.ShowBackButton.Overrided) {
			if (stat_.ShowBackButton.Value != null) {
				stat_.ShowBackButton.Value();
			}
		} else {
			Browser.Back();
		}
	}

	private void showCurtainByNative(bool show) {
		statByNative_.ShowCurtain = Mergeable.Create(show, true);
	}

	private CanvasGroup getVrCurtain() {
		// When AppUtil.IsCloseInValue16vs9 is false the dedicated VR curtain is used; otherwise
		// the regular curtain is reused.
		if (!AppUtil.IsCloseInValue16vs9) {
			return RectVrCurtain;
		} else {
			return RectCurtain;
		}
	}


	public void ShowVrCurtain(bool show) {
		statByNative_.ShowVrCurtain = Mergeable.Create(show, show);
		vrCurtain_ = getVrCurtain();
		// The chosen curtain object is activated here; its visibility is then left to its alpha.
		vrCurtain_.gameObject.SetActiveEx(true);
		redraw();
	}

	public void ShowCurtanByPage(bool show) {
		statByPage_.ShowCurtain = Mergeable.Create(show, show);
		redraw();
		// The fade is driven by the page layer alone, not by the merged state.
		redrawCurtain(statByPage_);
	}

	public bool IsCurtain() {
		return isCurtain_;
	}

	/// <summary>
	/// Moves alpha one frame step toward 1 (enabled) or 0 (disabled) and returns true only if alpha
	/// changed, so callers write to the UI only on change. A fade starts ButtonAlphaControlDelay
	/// seconds after the flag flips from a fully settled alpha. With speed 10 and delay 0.2,
	/// enabling a hidden button waits 0.2 s and then reaches 1 in about 0.1 s. A flip in mid-fade
	/// does not reset the timer, so the reverse fade can start at once.
	/// </summary>
	public static bool ControlAlpha(bool enabled, ref bool prevEnabled, ref float alpha, ref float changedAt) {
		var setAlpha = enabled ? 1.0f : 0.0f;
		var resetAlpha = 1.0f - setAlpha;
		var prevAlpha = alpha;

		if (enabled != prevEnabled && alpha == resetAlpha) {
			changedAt = Time.time;
		}
		prevEnabled = enabled;

		if (changedAt < Time.time - ButtonAlphaControlDelay) {
			var dir = enabled ? 1.0f : -1.0f;
			alpha = Mathf.Clamp01(alpha + dir * Time.deltaTime * ButtonAlphaControlSpeed);
		}

		return alpha != prevAlpha;
	}

	/// <summary>
	/// Each button keeps its own alpha, target flag, last seen flag and change time, all fed to
	/// ControlAlpha. Alphas start at 1.
	/// </summary>
	private float backAlpha_ = 1;
	private bool backEnabled_;
	private bool backPrevEnabled_;
	private float backChangedAt_;

	private float menuAlpha_ = 1;
	private bool menuEnabled_;
	private bool menuPrevEnabled_;
	private float menuChangedAt_;

	private float mapAlpha_ = 1;
	private bool mapEnabled_;
	private bool mapPrevEnabled_;
	private float mapChangedAt_;

	private float exitAlpha_ = 1;
	private bool exitEnabled_;
	private bool exitPrevEnabled_;
	private float exitChangedAt_;

	private float nextAlpha_ = 1;
	private bool nextEnabled_;
	private bool nextPrevEnabled_;
	private float nextChangedAt_;

	public void Update() {

		if (ControlAlpha(backEnabled_, ref backPrevEnabled_, ref backAlpha_, ref backChangedAt_)) {
			BackButton.GetComponent<CanvasGroup>().alpha = backAlpha_;
			// The object is deactivated only once it is fully transparent, so it stays visible
			// while it fades out.
			BackButton.SetActive(backAlpha_ > 0.0f);
		}

		if (ControlAlpha(menuEnabled_, ref menuPrevEnabled_, ref menuAlpha_, ref menuChangedAt_)) {
			MenuButton.GetComponent<CanvasGroup>().alpha = menuAlpha_;
			MenuButton.SetActive(menuAlpha_ > 0.0f);
		}

		if (ControlAlpha(mapEnabled_, ref mapPrevEnabled_, ref mapAlpha_, ref mapChangedAt_)) {
			MapButton.GetComponent<CanvasGroup>().alpha = mapAlpha_;
			MapButton.gameObject.SetActive(mapAlpha_ > 0.0f);
		}

		if (ControlAlpha(exitEnabled_, ref exitPrevEnabled_, ref exitAlpha_, ref exitChangedAt_)) {
			ExitButton.GetComponent<CanvasGroup>().alpha = exitAlpha_;
			ExitButton.SetActive(exitAlpha_ > 0.0f);
		}

		if (ControlAlpha(nextEnabled_, ref nextPrevEnabled_, ref nextAlpha_, ref nextChangedAt_)) {
			NextButton.GetComponent<CanvasGroup>().alpha = nextAlpha_;
			NextButton.SetActive(nextAlpha_ > 0.0f);
		}
	}

	public static System.Action DefaultBackAction() {
		return () => SerializedMonoSingleton<GameManager>.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton3);
	}

	public void ShowBackButton(System.Action action = null) {
		// Without an action, the button simulates the virtual Button3 key, the same key the exit
		// button sends.
		GetStatByTopLevel().ShowBackButton = Mergeable.Create(action ?? DefaultBackAction());
	}

	public void HideBackButton() {
		// Overriding with null hides the back button and blocks lower layers from showing it.
		GetStatByTopLevel().ShowBackButton = Mergeable.Create<System.Action>(null);
	}

	public void ReleaseBackButton() {
		// Inherit drops the top-level override so lower layers decide again.
		GetStatByTopLevel().ShowBackButton = Mergeable.Inherit<System.Action>();
	}

	public void EnableMenuButton() {
		MenuButton.GetComponent<Button>().interactable = true;
	}

	public void DisableMenuButton() {
		MenuButton.GetComponent<Button>().interactable = false;
	}

	public void OnMenuButtonClick() {
		SerializedMonoSingleton<GameManager>.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton4);
	}

	public void OnMpaButtonClick() {
		SerializedMonoSingleton<GameManager>.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton1);
	}

	public void OnExitButtonClick() {
		SerializedMonoSingleton<GameManager>.Instance.VirtualInputManager.PushKeyControl(UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton3);
	}

	/// <summary>
	/// Lists the named layers for inspection, with Native first, then each active game view under
	/// its type name, then Page, Modal and TopLevel.
	/// </summary>
	public List<StateListItem> GetStateList() {
		var states = new List<StateListItem>();
		states.Add(new StateListItem() { Name = "Native", State = statByNative_ });
		if (SerializedMonoSingleton<GameManager>.Instance != null) {
			var gameViews = SerializedMonoSingleton<GameManager>.Instance.GameViews;
			for (var i = 0; i < gameViews.Count; i++) {
				var view = gameViews[i];
				var state = view.GetState();
				if (state.Active) {
					states.Add(new StateListItem() { Name = view.GetType().Name, State = state.AppBrowserState });
				}
			}
		}
		states.Add(new StateListItem() { Name = "Page", State = statByPage_ });
		states.Add(new StateListItem() { Name = "Modal", State = statByModal_ });
		states.Add(new StateListItem() { Name = "TopLevel", State = statByTopLevel_ });
		return states;
	}

	private void redraw() {
		var mgr = MonoSingleton<ScreenLocker>.Instance;
		if (mgr.HasModal()) {
			if (mgr.IsShowBackButton()) {
				// While a modal is open, back either closes the modal or is suppressed. This keeps
				// back from reaching the page underneath.
				statByModal_.ShowBackButton = Mergeable.Create<System.Action>(() => ScreenLocker.Unmodal());
			} else {
				statByModal_.ShowBackButton = Mergeable.Create<System.Action>(null);
			}
		} else {
			statByModal_.ShowBackButton = Mergeable.Inherit<System.Action>();
		}

		stat_ = AppBrowserState.GetDefault();
		var spState = stat_;
		if (SerializedMonoSingleton<GameManager>.Instance != null) {
			var gameViews = SerializedMonoSingleton<GameManager>.Instance.GameViews;
			for (var i = 0; i < gameViews.Count; i++) {
				var view = gameViews[i];
				var state = view.GetState();
				if (state.Active) {
					spState.Merge(state.AppBrowserState);
				}
			}
		}
		spState.Merge(statByPage_);
		spState.Merge(statByModal_);
		spState.Merge(statByTopLevel_);
		// Taken before the native layer is merged, so IsCurtain reports the curtain requested by
		// the game and UI layers only.
		isCurtain_ = spState.ShowCurtain.Value;
		spState.Merge(statByNative_);
		// An override holding a null action counts as hidden, the same rule IsBackButton uses.
		backEnabled_ = spState.ShowBackButton.Overrided && spState.ShowBackButton.Value != null;
		menuEnabled_ = spState.ShowMenuButton.Value;
		mapEnabled_ = spState.ShowMapButton.Value;
		exitEnabled_ = spState.ShowExitButton.Value;
		nextEnabled_ = spState.ShowNextButton.Value;
	}

	public void SetCurtainFadeTime(float time) {
		// Zero or negative times are ignored, keeping the previous setting.
		if (time > 0) {
			curtainFadeTime_ = time;
		}
	}

	public bool IsCurtainFading { get; private set; } = false;

	public IEnumerator CurtainFade(bool isFadeIn) {
		float fadeTime = (curtainFadeTime_ > 0) ? curtainFadeTime_ : 0.5f;
		float targetValue = isFadeIn ? 1.0f : 0.0f;
		// The rate is computed from the current alpha, so the fade always takes fadeTime. For
		// example, going from 0.5 to 1 over 0.5 s gives 1 per second.
		var offsetPerSecond = (targetValue - RectCurtain.alpha) / fadeTime;

		IsCurtainFading = true;
		// Exact float comparison still ends the loop, because clamping lands alpha exactly on 0 or
		// 1.
		while (RectCurtain.alpha != targetValue) {
			if (isSkipCurtainFade) {
				RectCurtain.alpha = targetValue;
				break;
			}

			var alpha = Mathf.Clamp(RectCurtain.alpha + offsetPerSecond * Time.deltaTime, 0, 1.0f);
			RectCurtain.alpha = alpha;
			yield return null;
		}

		if (isSkipCurtainFade) {
			isSkipCurtainFade = false;
		}

		// A custom fade time is used for one fade only and then reset to the default.
		if (fadeTime == curtainFadeTime_) {
			curtainFadeTime_ = -1;
		}

		IsCurtainFading = false;
		// This is cleared only on normal completion. A fade stopped by redrawCurtain is replaced
		// by the new fade assigned there.
		curtainFadeProcess = null;
	}

	public void SkipCurtainFade() {
		// A skip request counts only while a fade is tracked. The running fade jumps straight to
		// its target on its next step.
		if (curtainFadeProcess != null) {
			isSkipCurtainFade = true;
		}
	}

	public void HideCurtain() {
		RectCurtain.alpha = 0;
	}

	private void redrawCurtain(AppBrowserState stat) {
		if (RectCurtain == null) {
			return;
		}

		if (curtainFadeProcess != null) {
			// Stops the previous fade first, so two coroutines never fight over the curtain alpha.
			StopCoroutine(curtainFadeProcess);
		}

		curtainFadeProcess = CurtainFade(stat.ShowCurtain.Value);
		StartCoroutine(curtainFadeProcess);
	}

	private void redrawVrCurtain(AppBrowserState stat) {
		if (vrCurtain_ == null) {
			return;
		}

		if (stat.ShowVrCurtain.Value) {
			vrCurtain_.alpha = 1.0f;
		} else {
			vrCurtain_.alpha = 0.0f;
		}
	}

	public void DebugHideAllUI() {
		// Scaling to zero hides the buttons without deactivating them, so the alpha logic in
		// Update keeps running.
		BackButton.transform.localScale = Vector3.zero;
		MenuButton.transform.localScale = Vector3.zero;
		MapButton.transform.localScale = Vector3.zero;
		ExitButton.transform.localScale = Vector3.zero;
	}
}
