/*
 * Holds one purchase-count choice in a vending list: the pattern it stands for, its label and cost
 * text, and the button the player presses.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
	public class DraVendingPurchaseCountSelectOption : MonoBehaviour
	{
		public TextMeshProUGUI OptionText;
		public TextMeshProUGUI CostText;
		public Button Button;

		public UnifiedPattern Pattern;

		public void SetOptionText(UnifiedPattern pattern, string name)
		{
			Pattern = pattern;
			OptionText.text = name;
		}

		public void SetCost(string cost)
		{
			CostText.text =cost.ToString();
		}
	}
}
