/*
 * Chooses each frame what the browser's back button does. Init must supply the view state, the
 * action and a predicate first. UpdateAction then stores that action, or a null action when the
 * predicate rejects the frame.
 */
using System;

public class BackButtonHandler
{
	GameViewState gameViewState_;
	Predicate<Msg.UpdateFrame> predicate_;
	Mergeable<Action> backButtonAction_;

	public void Init(GameViewState gameViewState, Mergeable<Action> backButtonAction, Predicate<Msg.UpdateFrame> predicate)
	{
		gameViewState_ = gameViewState;
		backButtonAction_ = backButtonAction;
		predicate_ = predicate;
	}

	public void UpdateAction(Msg.UpdateFrame mes)
	{
		gameViewState_.AppBrowserState.ShowBackButton = GetBackButtonAction(mes);
	}

	private Mergeable<Action> GetBackButtonAction(Msg.UpdateFrame mes)
	{
		if (!Enabled(mes))
		{
			return (Action)null;
		}
		return backButtonAction_;
	}

	private bool Enabled(Msg.UpdateFrame mes)
	{
		return predicate_(mes);
	}
}
