/// <summary>
/// Board pieces (the player and NPCs) implement this, as squares implement MasuBehavior.
/// </summary>
public interface DRAPlayerBehavior
{
    void descriptSelf();

    DraIkuseiEnums.InclinationType getType();
}
