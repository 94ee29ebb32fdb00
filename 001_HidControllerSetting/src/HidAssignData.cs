/*
 * Serializable record mapping each game action to a pad button, with a stored version number kept
 * next to a constant current version.
 */
using System;
using UnityEngine;

[Serializable]
public class HidAssignData
{
	public const int NowVersion = 201706010;
	[SerializeField]
	public int Version;

	/// <summary>
	/// One field for each HidAssign.AssignNameEnum action except None, each holding the pad button
	/// for that action.
	/// </summary>
	public HidController.PadNameEnum Attack;
	public HidController.PadNameEnum Cancel;
	public HidController.PadNameEnum ItemMenu;
	public HidController.PadNameEnum FaceDirection;
	public HidController.PadNameEnum ShotArrow;
	public HidController.PadNameEnum Diagonal;
	public HidController.PadNameEnum MinimapChange;
	public HidController.PadNameEnum FangUseSkill;
	public HidController.PadNameEnum Minimap;
	public HidController.PadNameEnum Help;
	public HidController.PadNameEnum BirdEyeView;
}
