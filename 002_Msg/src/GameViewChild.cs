/*
 * Abstract base for views that hand back-button handling to a BackButtonHandler: Init supplies the
 * subclass's action and click predicate, and updateBackButton forwards a frame message to it.
 */
using System;
using UnityEngine;

public abstract class GameViewChild : MonoBehaviour {

	public void Init(GameViewState gameViewState)
    {
        backButtonHandler_.Init(gameViewState, getBackButtonAction(), getCanClickBackButton());
	}

	protected abstract Predicate<Msg.UpdateFrame> getCanClickBackButton();
	protected abstract Mergeable<Action> getBackButtonAction();
	
	private BackButtonHandler backButtonHandler_ = new BackButtonHandler();

	protected void updateBackButton(Msg.UpdateFrame mes)
    {
		backButtonHandler_.UpdateAction(mes);
	}
}
