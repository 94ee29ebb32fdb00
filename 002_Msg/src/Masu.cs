/*
 * Each Masu is one board square: SetInit runs once per square to add a BoxCollider (Road squares
 * get none), cache the MeshRenderer, attach the square's behavior through ReplaceMasuType, add a
 * shop trigger for equipment shops and record the position. ReplaceMasuType turns the MasuType
 * name into a behavior class name, looks the Type up in a dictionary shared through
 * DRAGameMaster's mapLoader, and creates it by reflection. The four path fields link neighbouring
 * squares, and GetDirectionMasu walks them past Road squares. ReplaceData snapshots a square's
 * position and links so that SetReplaceData can restore them and rewire its neighbours back to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using static ResourceCache;

using UnityEngine;

using static Masu;

/// <summary>
/// ここでは、ブロック単体となるオブジェクトのステータス診断や、マス種のBehavior、マテリアル変更、次マスの情報保持
/// </summary>
public class Masu : Block<MasuBehaviorBase>
{
    public MasuType masuType;
    public bool isInit = false;
    public MeshRenderer meshRenderer;
    public bool autoShowSelf = false;
    public bool forceStop = false;
    public GameObject HintMark;
    public Masu upPath = null;
    public Masu downPath = null;
    public Masu leftPath = null;
    public Masu rightPath = null;
    //少しややこしいが今ゲームに参加している遊星ナンバーズの敵キャラ情報
    public IkuseiNPCList.NPCList NPCdata = null;
    public Vector3 pos;
    public int uId = -1;
    [SerializeField] private int islandID = -1;

    public void SetInit(MasuType targetInitType)
    {
        // Only the first call does any work; a later type change has to go through ReplaceMasuType
        // directly.
        if (isInit)
        {
            return;
        }

        if (targetInitType != MasuType.Road)
        {
            if (!GetComponent<BoxCollider>())
            {
                gameObject.AddComponent<BoxCollider>();
            }
        }
        meshRenderer = gameObject.GetComponent<MeshRenderer>();
        // callFromInti is true here, so DoAwake is not run during first setup.
        ReplaceMasuType(targetInitType,true);
        AddShopMasuCollider();
        pos = transform.position;
    }

    public void ReplaceMasuType(MasuType targetInitType,bool callFromInti = false,bool updateMaterial = false)
    {
        masuType = targetInitType;
        // Text before the first underscore chooses the class. For example, EquipmentShop_3 becomes
        // "EquipmentShopBehaviorMasu" and is created with the MasuType argument, while Road
        // becomes "RoadBehaviorMasu" and uses the parameterless constructor.
        string[] splitName = masuType.ToString().Split('_');
        Type typeByName;
        object initInstance;
        string targetTypeName = "";
        if (splitName.Length > 1)
        {
            targetTypeName = splitName.First() + "BehaviorMasu";
        }
        else
        {
            targetTypeName = masuType.ToString() + "BehaviorMasu";
        }
        //既にゲーム開始時にキャッシュしていると、それをDic指定で探すだけ、なければこの場で探して完了時に鍛えておく
        if (DRAGameMaster.Instance.mapLoader.masuTypeDictionary.ContainsKey(targetTypeName))
        {
            //キャッシュしてあるはずないと思ってn時代入してたので一応追加しておく
            typeByName = DRAGameMaster.Instance.mapLoader.masuTypeDictionary[targetTypeName];
        }
        else
        {
            // With throwOnError set to true, a name with no matching type throws instead of
            // returning null. The result is then added to the shared dictionary, so later squares
            // of the same kind skip the reflection lookup.
            typeByName = Type.GetType(targetTypeName,true);
            //コンパイル済みなら必ず補足できるはずのあ
            DRAGameMaster.Instance.mapLoader.masuTypeDictionary.Add(targetTypeName, typeByName);
        }
        if (typeByName != null)
        {
            // Suffixed types need a behavior class with a (MasuType) constructor. Types without a
            // suffix need a parameterless one, otherwise Activator throws.
            if (splitName.Length > 1)
            {
                initInstance = Activator.CreateInstance(typeByName, masuType);
            }
            else
            {
                initInstance = Activator.CreateInstance(typeByName);
            }
            init(initInstance as MasuBehaviorBase, new MasuBlock());
            if (!callFromInti)
            {
                DoAwake();
            }
            if (autoShowSelf)
            {
                doCheckBlockBehaviorInfo();
            }
            if (updateMaterial)
            {
                SetMaterial(MasuSelecter.Instance.GetMasuMaterial(masuType));
            }

            // isInit is set only after a behavior has been attached, so SetInit can still retry
            // when the type lookup gives nothing.
            isInit = true;
        }
        else
        {
            Debug.LogWarning($" Masu Type Init Failed ! Fall type =>{masuType.ToString()}");
        }
    }

    private void AddShopMasuCollider()
    {
        // Only shop suffixes 0 to 5 get a trigger. Any other EquipmentShop value gets no shortcut
        // collider.
        if (masuType == MasuType.EquipmentShop_0 ||
               masuType == MasuType.EquipmentShop_1 ||
               masuType == MasuType.EquipmentShop_2 ||
               masuType == MasuType.EquipmentShop_3 ||
               masuType == MasuType.EquipmentShop_4 ||
               masuType == MasuType.EquipmentShop_5
           )
        {
            var t = new GameObject("shopShortCutTrigger");
            t.transform.SetParent(this.transform);
            var sTrigger = t.AddComponent<ShopMasuTrigger>();
            // The suffix is parsed as the island number; for example, EquipmentShop_2 passes 2.
            // The same suffix is also kept as the string "2".
            sTrigger.SettingIslandData(int.Parse(masuType.ToString().Split('_')[1]));
            sTrigger.island = GetMasuType().ToString().Split('_').Last();
            DRAGameMaster.Instance.ShopColliders.Add(sTrigger);
        }
    }

    public Masu GetDirectionMasu(GoDirection dir)
    {
        switch (dir)
        {
            case GoDirection.Left:
                // When a neighbour is a Road, the search keeps going the same way from that Road.
                // For example, a Road on the left whose own left is Level_1 returns Level_1. The
                // result is null when the links run out before a non-Road square is reached.
                if (leftPath)
                {
                    if (leftPath.masuType == MasuType.Road)
                    {
                        return (leftPath.GetDirectionMasu(dir));
                    }

                    return (leftPath);
                }

                break;
            case GoDirection.Right:
                if (rightPath)
                {
                    if (rightPath.masuType == MasuType.Road)
                    {
                        return (rightPath.GetDirectionMasu(dir));
                    }
                    return (rightPath);
                }

                break;
            case GoDirection.Up:
                if (upPath)
                {
                    if (upPath.masuType == MasuType.Road)
                    {
                        return (upPath.GetDirectionMasu(dir));
                    }
                    return (upPath);
                }

                break;
            case GoDirection.Down:
                if (downPath)
                {
                    if (downPath.masuType == MasuType.Road)
                    {
                        return (downPath.GetDirectionMasu(dir));
                    }
                    return (downPath);
                }

                break;
        }

        return null;
    }

    public void doCheckBlockBehaviorInfo()
    {
        BlockBehavior.descriptSelf();
    }

    public void doCheckBloackMasuSe()
    {
        string type = masuType.ToString();
        // RandomTreasure contains "Treasure", so the "Random" check leaves it without the sound;
        // plain Treasure types still play it.
        if (type.Contains("Ability") || type.Contains("Level") || (type.Contains("Treasure") && !type.Contains("Random")))
        {
            AudioSystem.PlaySe("DRA_SE_030", false);
        }
    }

    protected ModalOption GetModalOption(object param)
    {
        return new ModalOption { Param = param };
    }

    //マスのタイプを取得するメソッド。
    public MasuType GetMasuType()
    {
        // This reads the type from the attached behavior, not from the masuType field, so it needs
        // ReplaceMasuType to have run first.
        return BlockBehavior.getType();
    }

    /// <summary>
    /// 文字列でマス種を判定
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public bool CompareMasuTypeByString(string str)
    {
        // Only the part before the first underscore is compared, so "EquipmentShop" matches
        // EquipmentShop_0 through EquipmentShop_5.
        return str == GetMasuType().ToString().Split('_').First();
    }

    //マスに止まった際のアクションを行う。
    public virtual IEnumerator BlockAction()
    {
        yield return null;
    }

    //マスに対するセッターとゲッターの役割。
    public void SetNPCData(IkuseiNPCList.NPCList data)
    {
        NPCdata = data;
    }

    //受け取ったマスのパラメータを持っているならそのデータを次に送る。
    public void SendNPCDataToNextMasu(Masu goalMasu)
    {
        // Moving the reference and then clearing it here means the NPC data sits on one square at
        // a time.
        goalMasu.SetNPCData(NPCdata);
        NPCdata = null;      //元いたマスは参照を切る。
    }

    public IkuseiNPCList.NPCList GetNPCData()
    {
        return NPCdata;
    }

    public void SetMaterial(Material material)
    {
        if (meshRenderer)
        {
            // Setting sharedMaterial changes the shared asset reference and does not make a
            // per-renderer material copy.
            meshRenderer.sharedMaterial = material;
        }
        else
        {
            Debug.LogWarning(name + "　MeshRenderが見つからない");
        }
    }

    public void UpdateMaterial()
    {
        Debug.Log(gameObject.name + "||" + masuType.ToString());
        SetMaterial(MasuSelecter.Instance.GetMasuMaterial(masuType));
    }

    public void doCheckIsNeedForceStop()
    {
        // Counts how many neighbour links are set. For example, up, left and right set gives 3,
        // which is more than 2, so the square is a junction and movement must stop there. The flag
        // is never cleared back to false.
        int roadL = 0;
        if (upPath != null)
        {
            ++roadL;
        }
        if (downPath != null)
        {
            ++roadL;
        }
        if (leftPath != null)
        {
            ++roadL;
        }
        if (rightPath != null)
        {
            ++roadL;
        }
        if (roadL > 2)
        {
            forceStop = true;
        }
    }

    /// <summary>
    /// Unlike GetDirectionMasu, this returns the direct neighbour even when it is a Road square,
    /// and returns null when that link is empty.
    /// </summary>
    public Masu getFrowardMasu(GoDirection lastGoDirection)
    {
        switch (lastGoDirection)
        {
            case GoDirection.Up:
                return upPath;
            case GoDirection.Down:
                return downPath;
            case GoDirection.Left:
                return leftPath;
            case GoDirection.Right:
                return rightPath;
            default:
                return null;
        }
    }

    public int SetIslandID()
    {
        //①0 Island0 Masus 1 ... 親Parentを更に探す
        if (transform.parent && transform.parent.parent && transform.parent.parent.name.Contains("Island"))
        {
            islandID =
                int.Parse(transform.parent.parent.name.Replace("Island", ""));
        }

        return islandID;
    }

    public int GetIslandID()
    {
        return islandID;
    }

    public ReplaceData GetReplaceData()
    {
        var data = new ReplaceData(this);


        return data;
    }

    public void SetReplaceData(ReplaceData data)
    {
        uId = data.uId;
        pos = data.pos;
        islandID = data.islandID;

        meshRenderer = data.meshRenderer;

        // Each restored link is made two-way: the neighbour's opposite link is pointed back at
        // this square. A null link in the data leaves the current link as it is.
        if (data.upPath != null)
        {
            this.upPath = data.upPath;
            data.upPath.downPath = this;
        }
        if (data.downPath != null)
        {
            this.downPath = data.downPath;
            data.downPath.upPath = this;
        }
        if (data.leftPath != null)
        {
            this.leftPath = data.leftPath;
            data.leftPath.rightPath = this;
        }
        if (data.rightPath != null)
        {
            this.rightPath = data.rightPath;
            data.rightPath.leftPath = this;
        }
    }

    public void DestorySelf()
    {
        // Destroy(this) removes only this component; the GameObject and its other components stay.
        Destroy(this);
    }

    //ブロック引き抜き復帰用データクラス。
    public class ReplaceData
    {
        public int uId;
        public Vector3 pos;
        public int islandID;
        public MeshRenderer meshRenderer;
        public Masu upPath;
        public Masu downPath;
        public Masu leftPath;
        public Masu rightPath;

        //初回登録用
        public ReplaceData(Masu target)
        {
            // Neighbours are copied as references, so the snapshot follows later changes to those
            // squares but not to this square's own link fields.
            uId = target.uId;
            pos = target.pos;
            islandID = target.islandID;
            meshRenderer = target.meshRenderer;
            upPath = target.upPath;
            downPath = target.downPath;
            leftPath = target.leftPath;
            rightPath = target.rightPath;
        }

    }
}
