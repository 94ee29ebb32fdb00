/*
 * Fills one purchase-history row with the character name from its name key, the rarity text, the
 * timestamp and the item name looked up from a fixed key table.
 */
using TMPro;
using UnityEngine;

namespace DraVending
{
	/// <summary>
	/// 終末粉購入履歴に表示する用。
	/// </summary>
	public class DraVendingPurchaseHistoryParam : MonoBehaviour
	{
		public TextMeshProUGUI CharaName;
		public TextMeshProUGUI Rarity;
		public TextMeshProUGUI TimeStamp;
		public TextMeshProUGUI ItemName;
		/// <summary>
		/// itemId indexes this array directly, so only 0 to 3 have a key and any other value throws
		/// IndexOutOfRangeException.
		/// </summary>
		string[] itemKeyName = new string[] { "purchase1", "purchase3", "purchase5", "limit_purchase3" };

		public void SetParam(int charaId, int rarity, int wakuId, string timestamp, int itemId)
		{
			// The US branch takes the year from characters 0–3, month and day from 5–9, and the
			// rest from 11 on. A shorter string makes Substring throw.
			var chara = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(charaId);
			CharaName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, chara.Name);
			Rarity.text = GachaCardAndPresentManager.Instance.GetRarityText((RewardType)rarity, wakuId, charaId);

			//日付フォーマットを言語対応してしてきり
			if (CommonTextManager.CurrentUseLanguage == LanguageKey.US)
			{
				//yyyy/MM/DD mm:hh:ss 形式を
				//MM/DD/yyyy形式に見えるように編集
				TimeStamp.text = timestamp.Substring(5, 5) + "/" + timestamp.Substring(0, 4) + " " + timestamp.Substring(11);
			}
			else
			{
				TimeStamp.text = timestamp;
			}

			ItemName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, itemKeyName[itemId]);
		}
	}
}
