/// <summary>
/// What stands on a block of the board.
/// </summary>
public enum BlockType
{
    None,
    Masu,
    Player,
    Npc,
    Enemy,
    Item,
}
