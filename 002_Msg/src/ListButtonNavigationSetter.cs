/*
 * Links a list of buttons vertically, so that down moves to the next button and up moves to the
 * previous one.
 */
using System.Collections.Generic;
using UnityEngine.UI;

public class ListButtonNavigationSetter
{
	public static void SettingVerticalNavigation(List<Button> buttonList)
	{
		// Lists with fewer than two buttons are left untouched, and the first and last buttons
		// keep their outward links.
		if (buttonList.Count >= 2)
		{
			for (int i = 1; i < buttonList.Count; i++)
			{
				Button button = buttonList[i - 1];
				Navigation navigation = button.navigation;
				Button button2 = buttonList[i];
				Navigation navigation2 = button2.navigation;
				navigation.selectOnDown = button2;
				navigation2.selectOnUp = button;
				// Navigation is a struct, so the edited copies must be assigned back to take
				// effect.
				button.navigation = navigation;
				button2.navigation = navigation2;
			}
		}
	}
}
