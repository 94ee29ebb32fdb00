/*
 * Opens a fixed treasure square. Each chest listed for its type yields a card that goes into the
 * card bag, twice under the double effect. One dialog then lists the cards, the card bag is
 * checked, and the square turns into the matching level square. The opened type's name is
 * recorded, so CheckIfNeedChange can turn other squares of that type into level squares too.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Cinemachine;

// ***********************************************************
public class TreasureMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        var isDouble = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        // 取得寶箱
        var treasures = (DataConvertBase<TreasureChestDataManager>.Instance.GetTeasuresListByMasuType(GetMasuType()))
            .Select(x => DataConvertBase<TreasureChestDataManager>.Instance.GetTreasureChestListByName(x)).ToList();
        var hasReward = false;
        var getCards = new List<IkuseiCardList.SimpleCard>();
        // 重複寶箱
        foreach (var treasure in treasures)
        {
            // Names with no chest entry map to null and are skipped.
            if (treasure != null)
            {
                hasReward = true;
                // The card id is the last '_'-separated part of the chest value; a value ending in
                // "_12" gives card 12.
                var tarId = int.Parse(treasure.m_value.Split('_').Last());
                var tarCard = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(tarId).GetSimpleCard();
                getCards.Add(tarCard);
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(tarCard);
                if (isDouble)
                {
                    getCards.Add(tarCard);
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(tarCard);
                }
            }
        }

        if(hasReward)
        {
            AudioSystem.PlaySe("V3_SE_156");
        }            

        // 顯示獲得道具
        var str = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_cardmas");
        if (isDouble)
        {
            // Under the double effect each card sits twice in a row in getCards, so the step is 2
            // and index i fills placeholder i/2+1. So i=0 fills ${card1} and i=2 fills ${card2},
            // each with the name on two lines.
            for(var i=0; i< getCards.Count;i+=2)
            {
                var cardname = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, getCards[i].m_ItemName);
                var key = "${card" + (i / 2 + 1).ToString() + "}";
                var replace = $"{cardname}\n{cardname}";
                str = str.Replace(key, replace);
            }

        }
        else
        {
            for (var i = 0; i < getCards.Count; i++)
            {
                var cardname = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, getCards[i].m_ItemName);
                var key = "${card" + (i + 1).ToString() + "}";
                str = str.Replace(key, cardname);
            }
        }
      

        var message = new YesNoDialogueOption
        {
            UseFullScreenButton = true,
            yesNoWindowType = YesNoWindowType.Square,
            UesSizeMockup = YesNoSzieType.X800_Y360,
            Message = str.TrimEnd('\n')
        };
        // Waits for any dialog already open before showing this one, and then waits for this one
        // to close.
        yield return new WaitUntil(() => !Browser.ExistModal(YesNoDialogueModal.MODAL_KEY));
        Browser.ShowModal<bool>(YesNoDialogueModal.MODAL_KEY, new ModalOption { Param = message });

        yield return new WaitUntil(() => !Browser.ExistModal(YesNoDialogueModal.MODAL_KEY));

        yield return new WaitForSeconds(0.35f);
        yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
        ResetMasu(true);

        yield break;
    }

    public void ResetMasu(bool bindToPlayer = false)
    {
        var tarLevel = MasuType.None;
        var addKeyStr = "";
        // Only Treasure_1 to Treasure_5 map to Level_1 to Level_5; any other type leaves the
        // square unchanged.
        switch (masuType)
        {
            case MasuType.Treasure_1:

                tarLevel = MasuType.Level_1;
                break;
            case MasuType.Treasure_2:

                tarLevel = MasuType.Level_2;
                break;
            case MasuType.Treasure_3:

                tarLevel = MasuType.Level_3;
                break;
            case MasuType.Treasure_4:

                tarLevel = MasuType.Level_4;
                break;
            case MasuType.Treasure_5:

                tarLevel = MasuType.Level_5;
                break;
        }

        if (tarLevel != MasuType.None)
        {
            addKeyStr = masuType.ToString();
            if (!DRAGameMaster.Instance.LastUnlockBossMap.Contains(addKeyStr))
            {
                DRAGameMaster.Instance.LastUnlockBossMap.Add(addKeyStr);
            }
            // bindToPlayer is passed on to the replacement, and BlockAction passes true.
            MasuSelecter.Instance.ReplaceMasu(this, tarLevel, bindToPlayer);
        }
    }

    public void CheckIfNeedChange()
    {
        if (DRAGameMaster.Instance.LastUnlockBossMap.Contains(masuType.ToString()))
        {
            // The replacement is bound to the player only when the player's current stop square
            // has the same type as this one.
            ResetMasu(DRAGameMaster.Instance.Player.currentStopMasu.masuType == masuType);
        }
    }
}
