/*
 * AbilityDouble tile: BlockAction takes the fragment magnification from the tile row for the
 * current card rarity, doubles it under the double-effect flag, rounds it and passes it to a
 * modal, then yields until the modal's promise resolves.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Ability tile variant. It also records a VellalixRecorder entry before opening the modal.
/// </summary>
public class AbilityDoubleMasu : Masu
{
    public new void Awake()
    {
        SetInit(MasuType.AbilityDouble);
    }

    public override IEnumerator BlockAction()
    {
        var effectFlag = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;

        var ikuseiMasuData = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(this.GetMasuType(), MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        var doWait = true;

        // Example: magnification 1.3 with the flag set becomes 2.6, which rounds to 3.
        var power = effectFlag ? ikuseiMasuData.FragmentMagnification * 2 : ikuseiMasuData.FragmentMagnification;
        power = Mathf.Round(power);

        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(25, 1);
        Browser.ShowModal<int>($"AbilityMasuEventModal?FragmentPower={(int)power}").Then(_ =>
        {
            doWait = false;
        });


        yield return new WaitUntil(() => !doWait);
    }
}
