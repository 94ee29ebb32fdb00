/*
 * Runs an ordinary battle on this square. It picks a random enemy group for the square's table
 * parameter and fills a BattleData with the player as the only ally and V3_BGM_079. It opens the
 * battle modal and waits until its Then callback has run; a win adds one progress record.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleKyoutekiMasu : Masu
{

    public override IEnumerator BlockAction()
    {
        var isDoubleEffect = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        AudioSystem.PlaySe(SEName.V3_SE_161);

        // Cleared only in the modal's Then callback; the wait at the end blocks on it.
        bool onWait = true;

        BattleData battleData = new BattleData();
        var param = int.Parse(MasuSelecter.Instance.CheckMasuType(GetMasuType()).Value);
        battleData.BattleScene = null;
        var groups = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiBattleTableListByGroupId(param);

        // The max of Random.Range is exclusive, so every group in the list can be chosen.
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
        yield return new WaitUntil(() => !AudioSystem.IsLoadingBgmAssetBound);
        Browser.ShowModal<BattleResultData>(DRAPages.BattleModal, GetModalOption(battleData))
        .Then( (res) =>
        {
            TalentPlanGame.Instance.UpdateCharacterStatus();
            // onWait is cleared before the record is added, but both run in the same callback, so
            // the record is in place before the coroutine resumes.
            onWait = false;
            if (res.IsBattleWin)
            {
                MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(20, 1);
            }
        });

        yield return new WaitUntil(() => !onWait);
    }
}
