/*
 * Wires a touch-mode click onto its own object. Start adds a transition-less Button only when
 * GameSetting.IsTouchMode is set. ThisBtnAction then chooses the listener once: a Level button
 * reports itself to OptionPage, and any other type re-fires InvokeBtn's click listeners.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DraOptionPanelButton : MonoBehaviour
{
	[Serializable]
	public enum OperationType
	{
		Level,
		State
	}

	[SerializeField]
	private OperationType thisOperationType;

	public DraOption OptionPage;

	public string OperationTargte;

	public int targetLevel;

	private Button button;

	public Button InvokeBtn;

	private void Start()
	{
		if (GameSetting.IsTouchMode)
		{
			button = base.gameObject.AddComponent<Button>();
			button.transition = Selectable.Transition.None;
			button.onClick.AddListener(ThisBtnAction());
		}
	}

	/// <summary>
	/// The choice is made once, when Start binds the listener, so a later change to
	/// thisOperationType is not picked up.
	/// </summary>
	private UnityAction ThisBtnAction()
	{
		if (thisOperationType == OperationType.Level)
		{
			return delegate
			{
				OptionPage.OnPanelOperationBtnClick(this);
			};
		}
		return InvokeBtn.onClick.Invoke;
	}
}
