/// <summary>
/// Ordered: board input waits until the state reaches PrepareGoXplore.
/// </summary>
public enum MainGameCameraTypes
{
    Normal,
    PrepareGoXplore,
    ExploreMap,
}
