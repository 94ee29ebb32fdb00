/// <summary>
/// A block's kind, independent of the material it is drawn with (see BlockBase).
/// </summary>
public interface BlockBaseBehavior
{
    void descriptSelf();

    BlockType getType();
}
