using TMPro;
using UnityEngine;

/// <summary>
/// Puts the text of its key, and the font, of the language in use on the text beside it. Turned
/// off, it leaves both as they are.
/// </summary>
[RequireComponent(typeof(TMP_Text))]
public class SimpleLanguageSwaper : MonoBehaviour
{
    public LanguageDataGroup Group;
    public string Key;

    void OnEnable()
    {
        DoUpdate();
    }

    public void DoUpdate()
    {
        if (!enabled)
        {
            return;
        }
        var text = GetComponent<TMP_Text>();
        var manager = DataConvertBase<CommonTextManager>.Instance;
        var font = manager.GetCurrentMainLanguageFontAsset();
        if (font != null)
        {
            text.font = font;
        }
        if (!string.IsNullOrEmpty(Key))
        {
            text.text = manager.GetLanguageDataByGroupAndKey(Group, Key);
        }
    }
}
