/*
 * Carries a battle's outcome: whether it was won and the double-result flag.
 */
using UnityEngine;

public class BattleResultData
{
	public bool IsBattleWin;

	public bool IsDoubleResult;
}
