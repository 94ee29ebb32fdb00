/*
 * Shows a 3D model for the catch game, driven by incoming CatchGameInfo messages. An INVALID or
 * PLEASE_WAIT state tears the model down. Otherwise the model is loaded once from the first model
 * entry, placed under objectPlaces and kept hidden. Later messages then set its visibility from
 * Enable and the game state. Once play has begun and the animation name changes, the matching
 * UIPlayable state is played. playingAnimationName remembers the last requested animation so that
 * the same one is not restarted on every message.
 */
using Cinemachine;
using DG.Tweening;
using Msg.ClientMessage;
using Msg;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System.IO;

public class CatchGame : RenderManager<CatchGame, Msg.CatchGameInfo>
{	
	public static bool LogEnabled = false;

	public GameObject objectPlaces;

	string playingAnimationName = "";

	GameObject monokuaModelObject;
	UIPlayable monokuaPlayable;

	void OnClose()
	{
		// Reset so a newly created model plays its animation again.
		playingAnimationName = "";

		// モデル
		if (monokuaModelObject != null)
		{
			Destroy(monokuaModelObject);
			monokuaModelObject = null;
		}
	}

	protected override void doRender(CatchGameInfo mes)
	{
		if(mes.State == CatchGameInfo.STATE.INVALID || mes.State == CatchGameInfo.STATE.PLEASE_WAIT) {
			OnClose();
			return;
		}

		// モデル
		if (monokuaModelObject == null)
		{
			if (mes.Model.Count > 0 && mes.Model[0].ModelPath != "")
			{
				var res = PkgResourceManager.Instance.GetModel(mes.Model[0].ModelPath);
				if (res == null)
				{
					Debug.LogError(string.Format("[CatchGame::doRender] Model Load Error:`{0}` ((State({1}) Enable({2})))", mes.Model[0].ModelPath, mes.State, mes.Model[0].Enable));
				}
				else
				{
					monokuaModelObject = Instantiate(res);
					monokuaPlayable = monokuaModelObject.GetComponent<UIPlayable>();

					// 3dの表示をマスクより上にしている
					foreach (var c in monokuaModelObject.GetComponentsInChildren<SkinnedMeshRenderer>())
					{
						c.sortingOrder = 50;
					}

					monokuaModelObject.gameObject.tag = "Model";
					monokuaModelObject.SetLayer(9, true);
					// Kept hidden here, and the visibility checks later in doRender decide when it
					// appears.
					monokuaModelObject.SetActiveEx(false);
					monokuaModelObject.transform.SetParent(objectPlaces.transform);
					monokuaModelObject.transform.localPosition = new Vector3(3.0f, -3.0f, -4.0f);
					monokuaModelObject.transform.localScale = new Vector3(4.0f, 4.0f, 4.0f);
					monokuaModelObject.transform.localEulerAngles = new Vector3(0, 30, 0);
				}
			}

			// If loading failed or no path was given, the field stays null, so the next message
			// tries to load again.
			if (monokuaModelObject == null)
			{
				return;
			}
		}

		if (mes.GameState < (int)GameState.Play)
		{
			// Clearing before play means the same animation name is replayed once play begins.
			playingAnimationName = "";
		}

		if (mes.Model.Count == 0)
		{
			return;
		}

		if (monokuaModelObject != null) {
			monokuaModelObject.SetActiveEx(mes.Model[0].Enable);
		}

		// Overrides Enable, so the model stays hidden until play starts.
		if (mes.GameState < (int)GameState.Play)
		{
			monokuaModelObject.SetActiveEx(false);
		}

		if (!mes.Model[0].Enable)
		{
			return;
		}

		if (mes.GameState >= (int)GameState.Play
			&& playingAnimationName != mes.Model[0].AnimationName)
		{
			// Recorded before the state lookup, so a name with no matching state is not retried
			// until the name changes.
			playingAnimationName = mes.Model[0].AnimationName;

			var stateName = playingAnimationName;

			var extension = Path.GetExtension(stateName);
			if (!string.IsNullOrEmpty(extension))
			{
				// Replace removes every occurrence of the extension text, for example "jump.anim"
				// becomes "jump".
				stateName = stateName.Replace(extension, string.Empty);
			}

			if (monokuaPlayable != null)
			{
				// Play runs only when a state with that exact name exists, and otherwise nothing
				// is played.
				foreach (var state in monokuaPlayable.states)
				{
					if (state.name == stateName)
					{
						monokuaPlayable.Play(stateName);
						return;
					}
				}
			}
		}
	}
}
