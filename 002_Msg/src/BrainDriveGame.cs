using System.Collections.Generic;
using Msg;
using UnityEngine;

/// <summary>
/// Renderer of the brain-drive minigame, fed with BrainDriveInfo by the engine: one object for the
/// player's car and one for each road piece, named after their files (the art is the engine's:
/// the objects are blank); a message with State 0 (the game ended) clears them.
/// </summary>
public class BrainDriveGame : RenderManager<BrainDriveGame, BrainDriveInfo>
{
	readonly List<GameObject> drawn_ = new List<GameObject>();

	protected override void doRender(BrainDriveInfo mes)
	{
		foreach (var obj in drawn_)
		{
			Destroy(obj);
		}
		drawn_.Clear();
		if (mes.State == 0)
		{
			return;
		}
		if (mes.Player.Enable)
		{
			draw("Player:" + mes.Player.FilePath);
		}
		foreach (var road in mes.Road)
		{
			draw("Road:" + road.LaneTex_0FilePath);
		}
	}

	void draw(string name)
	{
		var obj = new GameObject(name);
		obj.transform.SetParent(transform, false);
		drawn_.Add(obj);
	}
}
