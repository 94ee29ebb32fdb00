/*
 * Runs the level-up square. It rolls experience, turns it into levels up to the current cap,
 * builds the new stats, applies them to the saved character and waits for the player to close the
 * result dialog. At the cap it instead shows a notice once per cap value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
using DG.Tweening;
// ***********************************************************
public class LevelMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        var isDouble = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        var onWait = true;
        var data = new StatusChangeData();
        // 取得遊戲時數位置可得數值
        var masu = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(GetMasuType(), MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        var baseExp = 100; // 升級基本所需經驗值
        // The roll comes from the square's data row for its type and the card rarity. The
        // lucky-card effect doubles it, and each point is worth 100 experience before the item
        // multiplier. For example, roll 3 doubled is 6, giving 600, and times 1.5 that is 900.
        var pushPt = Random.Range(masu.MinValue, masu.MaxValue);
        // 判斷幸運卡效果
        pushPt = isDouble ? pushPt * 2 : pushPt;
        // 所需經驗值 = 升級經驗值 * 位置可得數值
        var tarPt = baseExp * pushPt;

        // 取得好運道具經驗值倍率
        var expBoost = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterKiboKakeraEffect.CoinAndExpPower;
        // 判斷好運道具加成
        tarPt = (int)(tarPt * expBoost);

        // The cap is 99 until the secret boss is beaten; after that it comes from the game
        // parameters.
        var maxLV = !DRAGameMaster.Instance.isBeatSecretBoss ? 99 : GameMainParameter.Instance.CharacterMaxLevel;
        var baseLv = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv();
        var curExp = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetExp();

        curExp += tarPt;
        var curLv = 0;
        // Each full 100 experience becomes one level: stored 50 plus 900 is 950, which gives 9
        // levels with 50 left over. Once the base level plus the gained levels passes the cap, the
        // leftover is set to 100 and the loop stops. For example, level 95 with cap 99 stops after
        // 5 gained levels.
        while (curExp >= baseExp)
        {
            if (baseLv + curLv > maxLV)
            {
                curExp = 100;
                break;
            }

            curExp -= baseExp;
            curLv++;
        }


        data.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_grow1_stop");
        
        if(MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() < maxLV)
        {
            // 有經驗值增加，升級
            if(MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() + curLv >= maxLV)
            {
                data.Message = data.Message.Replace("${level}", (maxLV - MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv()).ToString());
            }
            else
            {
                data.Message = data.Message.Replace("${level}", curLv.ToString());
            }
            
            var newLv = Mathf.Min(MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() + curLv, maxLV);
            var newBaseProperty = new CharacterPropertyBase.CharacterBaseProperty();
            // The growth table is indexed by the new level, so it needs an entry for every level
            // up to the cap.
            newBaseProperty.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType)[newLv]);
            Debug.Log(newBaseProperty.ToJSON());
            data.NewProperty.Set(newBaseProperty, true);
            data.NewProperty.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithoutEquipmentAndBaseProperty(true), false);
            
            // checkProperty counts the levels actually gained. It is taken while the old level is
            // still readable, before Property is replaced below. Each gained level adds the
            // level-up boost once more, and then the total is clamped to the max-property limit.
            var checkProperty = newLv - MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv();
            for (var i = 0; i < checkProperty; i++)
            {
                data.NewProperty.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty, false);
            }
            data.NewProperty.CheckLimit(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.MaxProperty);

            // The modal only receives the prepared data. The saved character is changed right
            // after this call, while the modal is still open, and the coroutine waits for the
            // dialog to close at the end.
            Browser.ShowModal(
                CharacterStatusChangeModal.MODAL_KEY,
                new ModalOption { Param = data }
            ).Then(res =>
            {
                // 玩家結算進步數值
                onWait = false;
            });

            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();

            // One event-log entry is added per gained level, and only when the boost has a
            // non-zero stat.
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty.CheckIsNotAllZero())
            {
                for (var i = 0; i < checkProperty; i++)
                {
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.EventLog.AddEvent(new IkuseiEventData.EventLog(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty));
                }
            }
            
            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.Set(newBaseProperty);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.AddExp(curExp);
            TalentPlanGame.Instance.characterInfo.Exp.fillAmount = 0;
            // 記錄:升級次數 +1
            MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode((int)VellalixRecordType.IncreaseStatus);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();
            TalentPlanGame.Instance.UpdateAllUi();
            yield return new WaitUntil(() => !onWait);
        }
        else
        {
            // 超過上限值
            if (DRAGameMaster.Instance.levelMaxHint.Contains($"{maxLV}_Masu"))
            {
                yield return DRAGameMaster.Instance.ShowNothingHappenMessage();
                yield break;
            }
            DRAGameMaster.Instance.levelMaxHint.Add($"{maxLV}_Masu");
            var yesNoParam = new YesNoDialogueOption
            {
                yesNoWindowType = YesNoWindowType.Rectangle,
                UseFullScreenButton = true,
                AutoCloseTime = 2,
                Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_grow1_stop_max"),
            };
            Browser.ShowModal<bool>(
                           YesNoDialogueModal.MODAL_KEY,
                           new ModalOption { Param = yesNoParam }
                       ).Then(res =>
                       {
                           onWait = false;
                       });
            yield return new WaitUntil(() => !onWait);
        }

        yield break;
    }
}
