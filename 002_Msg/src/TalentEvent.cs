/*
 * Runs a placeholder event that counts a random number of pages down to zero, pausing on page 2
 * for a yes/no choice. When it reaches zero it closes with result true. Start sets the count,
 * NextPage advances it, and ConfirmButton resumes after the choice.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TalentEvent : Modal
{
	public enum Section
	{
		End = 0,
		Confirm = 2
	}

	public TextMeshProUGUI CountDown;

	public Button MainButton;

	public Button ButtonYes;

	public Button ButtonNo;

	public SimpleGamePadCatcher SGPC;

	private int pages_;

	private bool isEndPage_
	{
		get
		{
			return pages_ <= 0;
		}
	}

	private bool isConfirmPage_
	{
		get
		{
			return pages_ == 2;
		}
	}

	public override void OnActivateWidget(ModalOption Option)
	{
		SGPC.Cancel_ButtonDownAction = delegate
		{
			// Cancel on the gamepad acts as choosing option 0.
			ConfirmButton(0);
			AudioSystem.PlaySe("V3_SE_004");
		};
	}

	public void Start()
	{
		// The integer Range excludes its maximum, so pages_ runs from 3 to 7.
		pages_ = UnityEngine.Random.Range(3, 8);
		setCountDown(pages_);
		setConfirmButtonActive(active: false);
	}

	public void NextPage()
	{
		// On the confirm page NextPage does nothing; only ConfirmButton moves from 2 to 1, and the
		// next NextPage then reaches 0 and ends.
		if (!isConfirmPage_)
		{
			doNextPage();
			if (isEndPage_)
			{
				endEvent();
			}
			else if (isConfirmPage_)
			{
				setConfirmButtonActive(active: true);
			}
		}
	}

	public void ConfirmButton(int selected)
	{
		Debug.Log(selected);
		setConfirmButtonActive(active: false);
		SGPC.BindDefaultButtonAndAutoSelect(MainButton, 0f, replaceLastSelect: false);
		doNextPage();
	}

	private void setConfirmButtonActive(bool active)
	{
		ButtonYes.gameObject.SetActive(active);
		ButtonNo.gameObject.SetActive(active);
		if (active)
		{
			SGPC.BindDefaultButtonAndAutoSelect(ButtonYes, 0f, replaceLastSelect: false);
		}
	}

	private void doNextPage()
	{
		pages_--;
		setCountDown(pages_);
	}

	private void setCountDown(int c)
	{
		CountDown.SetText("Dummy Event " + c);
	}

	private void endEvent()
	{
		ModalResult = true;
		Close();
	}
}
