/*
 * Ties a Unity object's transform to two behavior objects: a material-specific one of type T and a
 * BlockBase holding the material-independent type and description. init fills both and caches the
 * transform, and the type, description and position methods all go through those fields. BlockBase
 * fixes its BlockType in the constructor and builds a default description when none is given. Each
 * subclass only passes its own BlockType.
 */
using System;
using System.Runtime.ExceptionServices;
using UnityEngine;

//--------------------------
/// <summary>
/// 描画されるマス目について、<br/>
/// 対象情報を外部に公開する基層ブロック<br/>
/// 素材別に情報を管理しているため、直接参照をしない。
/// 
/// </summary>
public abstract class Block<T> : MonoBehaviour
{

    /// <summary>
    /// doCheckBlockInfo and GetBlockType read this, so it must be set first, as init does.
    /// </summary>
    public BlockBase BaseBlockBehavior;
    public T BlockBehavior;
    /// <summary>
    /// GetPosition and SetPosition go through this cached transform, so it must be set before they
    /// are called.
    /// </summary>
    public Transform SelfTransfrom;

    /// <summary>
    /// Empty by default; subclasses may override it.
    /// </summary>
    public virtual void DoAwake()
    {
        
    }
    //--------------------------
    public void init(T newBlockBehavior,BlockBase newBaseBlockBehavior)
    {
        // Only fills the cache when it is empty, so a transform assigned beforehand is kept.
        if (SelfTransfrom == null)
        {
            SelfTransfrom = transform;
        }
        BlockBehavior = newBlockBehavior;
        BaseBlockBehavior = newBaseBlockBehavior;
    }
    //--------------------------
    public void doCheckBlockInfo()
    {
        BaseBlockBehavior.descriptSelf();
    }
    //--------------------------
    public BlockType GetBlockType()
    {
        return BaseBlockBehavior.getType();
    }
    //--------------------------
    public Vector3 GetPosition()
    {
        return SelfTransfrom.position;
    }
    //--------------------------
    public Vector3 SetPosition(Vector3 newPosition)
    {
        SelfTransfrom.position = newPosition;
        // Returns the position read back from the transform after assigning it.
        return SelfTransfrom.position;
    }
    //--------------------------
}


//--------------------------
//--------------------------
/// <summary>
/// Blockクラスのインターフェースを兼ねる
/// 素材の型に「依存しない」データを保持する
/// </summary>
public abstract class BlockBase : BlockBaseBehavior
{
    public BlockType masuType;
    private string descript;

    //--------------------------
    public BlockBase(BlockType newType, string newDescript = "")
    {
        masuType = newType;
        // Text longer than one character is kept as given; an empty or one-character text gets the
        // default, e.g. Masu with "" gives "#Block Type : Masu ".
        if (newDescript.Length > 1)
        {
            descript = newDescript;
        }
        else
        {
            descript = "#Block Type : " + newType.ToString() + " ";
        }

    }
    //--------------------------
    public void descriptSelf()
    {
        Debug.Log(descript);
    }
    //--------------------------
    public BlockType getType()
    {
        return masuType;
    }
    //--------------------------
}
/// <summary>
/// 3DモデルにNoneを採用しているクラス<br/>
/// これを用いるべきではない状況
/// </summary>
public class NoneBlock : BlockBase
{
    //--------------------------
    public NoneBlock() : base(newType: BlockType.None) { }
    //--------------------------    
}

/// <summary>
/// 通常のマス目
/// </summary>
public class MasuBlock : BlockBase
{
    //--------------------------
    public MasuBlock() : base(newType: BlockType.Masu) { }
    //--------------------------
}


/// <summary>
/// プレイヤーが乗っている・乗る予定のマス目
/// </summary>
public class PlayerBlock : BlockBase
{
    //--------------------------
    public PlayerBlock() : base(newType: BlockType.Player) { }
    //--------------------------
}
/// <summary>
/// 出会ったNPCもしくはNPCが乗っている・乗る予定のマス目
/// </summary>

public class NpcBlock : BlockBase
{
    //--------------------------
    public NpcBlock() : base(newType: BlockType.Npc) { }
    //--------------------------
}
/// <summary>
/// 出会った敵もしくは敵が乗っている・乗る予定のマス目
/// </summary>
public class EnemyBlock : BlockBase
{
    //--------------------------
    public EnemyBlock() : base(newType: BlockType.Enemy) { }
    //--------------------------
}
/// <summary>
/// 移動することで得られるアイテムが存在するマス目
/// </summary>
public class ItemBlock : BlockBase
{
    //--------------------------
    public ItemBlock() : base(newType: BlockType.Item) { }
    //--------------------------
}


//--------------------------
//--------------------------
