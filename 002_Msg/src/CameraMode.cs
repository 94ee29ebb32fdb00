/// <summary>
/// The board camera's framing: the open main map, or one of the indoor dungeon framings.
/// </summary>
public enum CameraMode
{
    OutsideMode,
    InsideMode_01,
    InsideMode_02,
    InsideMode_03,
}
