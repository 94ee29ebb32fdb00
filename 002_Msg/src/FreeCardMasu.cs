/*
 * Gives the player free cards from this square's card table through a random-pick modal, then
 * lists what was gained in a dialogue and checks the card backpack. Localized card names are shown
 * in the picker and mapped back to card keys; each picked name adds one card, or two under the
 * double effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FreeCardMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        bool isMultiple = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        bool needWait = true;

        List<IkuseiCardList.CardList> GotCard = new List<IkuseiCardList.CardList>();


        RandomPickSystem.RandomPickParam RpPparam = new RandomPickSystem.RandomPickParam
        {
            Mode = DraIkuseiEnums.RandomPickerMode.Card,
            WantPickAmount = 2,
            WantRandomPick = true,
        };

        IkuseiCardList.CardMasuTable cardMasuTable = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardMasuTableByMasuType(masuType);

        // Maps each localized name back to its card key; two keys with the same localized text
        // would make Add throw.
        Dictionary<String, String> tempDic = new Dictionary<string, string>();

        foreach (string item in cardMasuTable.pickList) {
            string str = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, item);

            tempDic.Add(str, item);

            RpPparam.PickDatas.Add(new RandomPickSystem.PickData { Text = str });
        }


        // Localized names from finalPickList are passed as SpecifiedResults alongside the normal
        // pick list.
        if (cardMasuTable.finalPickList.Count > 0){
            foreach (string item in cardMasuTable.finalPickList){
                Debug.Log(item);
                RpPparam.SpecifiedResults.Add(CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, item));
            }
        }

        Browser.ShowModal<List<string>>(
            "RandomPickModal?Picker=3&RandomPickList=true",
            new ModalOption { Param = RpPparam }
        ).Then(res => {
            needWait = false;

            List<IkuseiCardList.CardList> CardDatas = DataConvertBase<IkuseiCardDataManager>.Instance.GetAllCards();
            

            // Each picked name is resolved to the first card whose m_ItemName matches its key; for
            // example two picks under the double effect add four cards.
            foreach (var item in res){
                int GetCount = isMultiple ? 2 : 1;
                for (int i = 0; i < GetCount; i++){
                    GotCard.Add(CardDatas.Where(item2 => item2.m_ItemName == tempDic[item]).First());
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(GotCard.Last().GetSimpleCard());
                }
            }

            AudioSystem.PlaySe("V3_SE_156");
        });

        // Polls the flag set in the pick callback, so GotCard is filled before the message is
        // built.
        yield return new WaitUntil(() => { return !needWait; });

        YesNoDialogueOption param = new YesNoDialogueOption();
        param.UseFullScreenButton = true;
        param.yesNoWindowType = YesNoWindowType.Square;

        // Three or more cards, such as the four from two double picks, get the taller dialogue
        // size.
        if(GotCard.Count >= 3) {
            param.UesSizeMockup = YesNoSzieType.X1000_Y500;
        } else {
            param.UesSizeMockup = YesNoSzieType.X1000_Y360;
        }

        foreach (IkuseiCardList.CardList item in GotCard) {
            string SpecificationsMsg = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_npc_find_card");
            SpecificationsMsg = SpecificationsMsg.Replace("${card}", CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, item.m_ItemName));
            param.Message += (SpecificationsMsg + "\n");
        }

        // One line per card is appended, and the final newline is trimmed.
        param.Message = param.Message.TrimEnd('\n');

        yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = param })
            .Then(res =>
            {
                needWait = false;
            });

        // Closing is detected through ExistModal rather than the needWait flag, then a short pause
        // precedes the backpack check.
        yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });
        yield return new WaitForSeconds(.35f);
        yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
    }
}
