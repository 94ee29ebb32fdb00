using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Battle-wide effects: damage and recovery popups cloned from their templates, and the image shown
/// at the top during an awakening.
/// </summary>
public class BattleEffectController : MonoBehaviour
{
    public Image TopChangeImage;
    public TextMeshProUGUI DamageText;
    public TextMeshProUGUI CriticalDamageText;
    public TextMeshProUGUI RecoverText;

    public void ShowDamageImage(Vector3 position, int damage, int criticalDamage, bool isDead)
    {
        ShowValue(criticalDamage > 0 ? CriticalDamageText : DamageText, position, damage, isDead ? "Dead" : "ValueChange");
    }

    public void ShowRecoverImage(Vector3 position, int recover)
    {
        ShowValue(RecoverText, position, recover, "ValueChange");
    }

    public static string GetKakuseiCharacterVideoPath(int index)
    {
        return string.Format("static/all/ext_battle_kakusei_movie/kakusei_{0}.{1}", index.ToString().PadLeft(2, '0'), AppUtil.GetMovieType());
    }

    // Nothing shows for a 0 value or a missing template. Each popup goes after 1.5 s.
    void ShowValue(TextMeshProUGUI template, Vector3 position, int value, string trigger)
    {
        if (template == null || value == 0)
        {
            return;
        }
        var popup = Instantiate(template, template.transform.parent);
        popup.transform.position = position;
        popup.text = Mathf.Abs(value).ToString();
        var animator = popup.GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetTrigger(trigger);
        }
        Destroy(popup.gameObject, 1.5f);
    }
}
