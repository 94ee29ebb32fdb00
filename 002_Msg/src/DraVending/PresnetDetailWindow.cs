/*
 * Shows the name, description and owned count of one present chosen by its index in the present
 * list.
 */
using TMPro;
using UnityEngine;

namespace DraVending
{
	public class PresnetDetailWindow : MonoBehaviour
	{
		public TextMeshProUGUI PresentName;
		public TextMeshProUGUI PresentDescription;
		public ImageNumber PresentAmount;

		public void SetDetailOfPresent(int spirteId)
		{
			var presentList = DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList();
			// spirteId must be a valid index into the present list. The same value is also passed
			// as the present ID when the owned count is read.
			var langkey = presentList[spirteId].Languagekey;

			PresentName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiPresent, langkey);
			// The description key is the name key prefixed with "info_".
			PresentDescription.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiPresent, "info_" + langkey);

			var ownedPresentCount = GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(spirteId);
			PresentAmount.SetNumber(ownedPresentCount);
		}
	}
}
