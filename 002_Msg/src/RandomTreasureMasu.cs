/*
 * Opens a random treasure chest chosen for this square's type and waits for the chest modal to
 * resolve. A RandomTreasure_8 square whose object name contains "key" also hands out the secret
 * code once, showing a password modal and then the last-boss notice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

// ***********************************************************
public class RandomTreasureMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        bool isWait = true;
        // 抽寶箱獎勵
        var randomTreasureRewardId = DataConvertBase<TreasureChestDataManager>.Instance.GetRandomTeasuresListByMasuType(GetMasuType());

        SimpleGuideController.Instance.SkipShowGuideOnce();
        Browser.ShowModal(
            RandomTreasureChestModal.MODAL_KEY,
            new ModalOption { Param = randomTreasureRewardId }
        ).Done(Resolution =>
        {
            isWait = false;
        });

        yield return new WaitUntil(() => !isWait);

        // 檢查通關密碼
        if (name.ToLower().Contains("key") && masuType == MasuType.RandomTreasure_8 &&
            !DRAGameMaster.Instance.isGotSecretCode)
        {
            DRAGameMaster.Instance.isGotSecretCode = true;
            AudioSystem.PlaySe("V3_SE_227");

            var bossTitleParam = new YesNoDialogueOption
            {
                yesNoWindowType = YesNoWindowType.Rectangle,
                UseFullScreenButton = true,
                AutoCloseTime = 2,
                Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_last_boss1"),
            };

            Browser.ShowModal(
               PasswordGutInModal.MODAL_KEY,
               null
           );

            // Each modal is waited on by polling until it no longer exists. The mission text is
            // refreshed after the password modal closes.
            yield return new WaitUntil(() => !Browser.ExistModal(PasswordGutInModal.MODAL_KEY));
            TalentPlanGame.Instance?.SetMissionMessage();

            yield return Browser.ShowModal<bool>(
                YesNoDialogueModal.MODAL_KEY,
                new ModalOption { Param = bossTitleParam }
            );

            yield return new WaitUntil(() => !Browser.ExistModal(YesNoDialogueModal.MODAL_KEY));

        }

        yield break;
    }

}
