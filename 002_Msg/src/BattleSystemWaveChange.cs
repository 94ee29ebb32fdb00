/*
 * Moves the battle to its next enemy wave. On entry, a coroutine on the host increments the wave
 * index, shows the wave modal and waits for it to close. It then loads that wave's enemies into
 * the battle data and enemy slots, waits one second and requests turn change.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class BattleSystemWaveChange : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState battleSystemState = (BattleSystemState)setter;
        battleSystemState.host_.StartCoroutine(Action(battleSystemState));
    }
    public override void Update(StateSetter setter)
    {
        BattleSystemState battleSystemState = (BattleSystemState)setter;
    }
    private IEnumerator Action(BattleSystemState state_)
    {
        state_.host_.battleModal.waveIndex++;
        var waveIndex = state_.host_.battleModal.waveIndex;
        // The modal gets the index minus one; for example, index 2 after the increment shows
        // Wave=1.
        yield return Browser.ShowModal($"BattleWaveModal?Wave={waveIndex - 1}");
        yield return new WaitUntil(() => !Browser.ExistModal("BattleWaveModal"));
        // 3Waveのタイミングと一致していたら、BGMを切り替える
        if (waveIndex == 3 && state_.host_.battleModal.BattleData.hierarchyID % 100 == 0)
        {
            AudioSystem.SwitchBgm("V3_BGM_080", true);
        }
        // Uses the already incremented index, so 2 selects BattleWaveEnemyDatas[2].
        state_.host_.battleModal.BattleData.EnemyDatas = state_.host_.battleModal.BattleData.BattleWaveEnemyDatas[waveIndex];
        state_.host_.battleModal.SetEnemySlot(state_.host_.battleModal.BattleData.EnemyDatas.Select(item => item.GetBattleUiData()).ToList());
        yield return new WaitForSeconds(1f);
        state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemTurnChanage);
    }
    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState battleSystemState = (BattleSystemState)setter;
    }
}
