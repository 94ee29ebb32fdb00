/*
 * One present button in the selection grid. Initialize loads the present's sprite, localized name
 * and description, and owned count, and shows a lock image when the count is zero. SelectBaseCard
 * changes PresentCount directly and calls ResetCount to refresh the number shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectBaseCardPresentSelectButton : MonoBehaviour
{
    public Image PresentImg;
    public ImageNumber NumImg;
    public Image BgImg;
    public Image SelectImg;
    public Button button;
    public Image LockImg;
    
    public int PresentId;
    public int PresentCount;
    public string PresentName;
    public string Description;

    public void Initialize(int presentId)
    {
        PresentId = presentId;
        // presentId is used both as the PresentCache key and as an index into GetPresentList.
        PresentImg.sprite = DataConvertBase<IkuseiCardDataManager>.Instance.PresentCache[presentId];
        string key = DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList()[presentId].Languagekey;
        PresentName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiPresent, key);
        // The description is looked up under the key prefixed with "info_".
        Description = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiPresent, "info_" + key);
        PresentCount = GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(presentId);
        NumImg.SetNumber(PresentCount);

        LockImg.enabled = PresentCount == 0;

        if(CommonTextManager.CurrentUseLanguage == LanguageKey.US)
        {
            // For LanguageKey.US, line breaks in the description become spaces.
            Description = Description.Replace("\n", " ");
        }
    }

    public void ResetCount()
    {
        NumImg.SetNumber(PresentCount);
    }

    public void OnFocus(bool focus)
    {
        SelectImg.enabled = focus;
    }
}
