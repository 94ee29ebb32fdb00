// The fallen enemies' drops, which nothing in the battle's playback rolled: the join in BattleSystemActionCommandResult's action loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class BattleSystemActionCommandResult
{
    // An enemy of a battle menu floor that fell in this action may drop an element, counted at the result.
    IEnumerator DropFallenEnemiesElements(List<BattleCharacterSlot> enemiesAlive, BattleModal battleModal)
    {
        foreach (var enemy in enemiesAlive.Where(e => !e.IsAlive() && battleModal.BattleData.hierarchyID > 0))
        {
            int elementID = GetFallenItemsList(enemy.EnemyData.id);
            if (elementID == -1) continue;
            battleModal.BattleData.GotElements.Add(elementID);
            yield return ShowItemLog(elementID, battleModal);
        }
    }
}
