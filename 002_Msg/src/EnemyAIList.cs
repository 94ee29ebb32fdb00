using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EnemyAIList : MonoBehaviour
{
	public class AIListInfo
	{
		public List<int> AI_Ids = new List<int>();

		public Dictionary<int, List<AICommandInfo>> TurnAIActionDictionary = new Dictionary<int, List<AICommandInfo>>();

		public AIListInfo(List<int> monsterIds, Dictionary<int, List<AICommandInfo>> newTurnAIActionData)
		{
			AI_Ids = monsterIds;
			TurnAIActionDictionary = newTurnAIActionData;
		}

		public bool CheckIsUsable(int id)
		{
			return AI_Ids.Contains(id);
		}

		/// <summary>
		/// Turns from the number of keys on wrap around; the table is keyed 0..N-1 (the sheet's
		/// rows, as the turn counter counts from 0), and null comes back for an empty list.
		/// </summary>
		public AICommandInfo PickAction(int turnCount)
		{
			int num = turnCount;
			// With 3 keys, turn 5 maps to 5 - 1 * 3 = 2 and turn 3 to 0, so every turn has a key.
			if (num >= TurnAIActionDictionary.Keys.Count)
			{
				num = turnCount - Mathf.FloorToInt(num / TurnAIActionDictionary.Keys.Count) * TurnAIActionDictionary.Keys.Count;
			}
			if (TurnAIActionDictionary.ContainsKey(num))
			{
				List<AICommandInfo> list = TurnAIActionDictionary[num];
				if (list.Count > 0)
				{
					List<int> list2 = list.Select((AICommandInfo i) => i.ActionProbability).ToList();
					// Weighted pick: with weights 10, 30, 60 a roll of 25 reaches zero or below at
					// the second entry. A roll of 0 selects the first entry even if its weight is
					// 0.
					int num2 = Random.Range(0, list2.Sum());
					int count = list2.Count;
					// If the loop never goes to zero or below, the first entry is used.
					int index = 0;
					for (int i = 0; i < count; i++)
					{
						num2 -= list2[i];
						if (num2 <= 0)
						{
							index = i;
							break;
						}
					}
					return list[index];
				}
			}
			return null;
		}
	}

	public class AICommandInfo
	{
		public int ActionProbability;

		public int SkillId = -1;
	}
}
