/*
 * Ability tile with the same power rule as the double-ability tile: the table magnification for
 * the card rarity is doubled under the double-effect flag, rounded and sent to a modal.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;


public class AbilityMasu : Masu
{
    public new void Awake()
    {
        SetInit(MasuType.Ability);
    }

    public override IEnumerator BlockAction()
    {
        var effectFlag = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;

        var ikuseiMasuData = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(this.GetMasuType(), MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        var doWait = true;

        var power = effectFlag ? ikuseiMasuData.FragmentMagnification * 2 : ikuseiMasuData.FragmentMagnification;
        power = Mathf.Round(power);

        Browser.ShowModal<int>($"AbilityMasuEventModal?FragmentPower={(int)power}").Then(_ =>
        {
            doWait = false;
        });
        // Runs as soon as the modal is requested, not when it closes, so the entry is recorded
        // before the coroutine starts waiting.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(25, 1);

        yield return new WaitUntil(() => !doWait);
    }
}
