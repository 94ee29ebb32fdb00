/*
 * Runs an ordinary battle the same way as the other battle squares. It picks a random enemy group
 * for the square's table parameter, sets the player as the only ally and V3_BGM_079, opens the
 * battle modal and waits for its result. A win adds one progress record.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleZakoMasu : Masu
{
    
    public override IEnumerator BlockAction()
    {
        var isDoubleEffect = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        AudioSystem.PlaySe(SEName.V3_SE_161);

        bool onWait = true;

        BattleData battleData = new BattleData();
        // The parsed table value is used as the enemy group id.
        var param = int.Parse(MasuSelecter.Instance.CheckMasuType(GetMasuType()).Value);
        battleData.BattleScene = null;
        var monsterMapIndex = int.Parse(MasuSelecter.Instance.GetMasuDataByMasuType(masuType).Value);
        var groups = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiBattleTableListByGroupId(param);
        var enemieGroup = groups[Random.Range(0, groups.Count)];
        var pickList = new List<EnemyTable.EnemyList>();
        foreach (var id in enemieGroup.PickEnemyList)
        {
            pickList.Add(DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(id));
        }
        battleData.BattleScene = enemieGroup.BattleScene;
        battleData.IkuseiEnemyDatas = pickList;

        battleData.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>()
        {
            MonoSingleton<DRAUserData>.Instance.IkuseiData,
        };

        battleData.isDoubleResult = isDoubleEffect;
        battleData.bgmName = SEName.V3_BGM_079;

        AudioSystem.PlaySe(SEName.DRA_SE_041);
        // The battle modal is held back until BGM asset loading has finished.
        yield return new WaitUntil(() => !AudioSystem.IsLoadingBgmAssetBound);
        Browser.ShowModal<BattleResultData>(DRAPages.BattleModal, GetModalOption(battleData))
        .Then( (res) =>
        {
            TalentPlanGame.Instance.UpdateCharacterStatus();
            onWait = false;
            if (res.IsBattleWin)
            {
                MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(20, 1);
            }
        });

        yield return new WaitUntil(() => !onWait);
    }
}
