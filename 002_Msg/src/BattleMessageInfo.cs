/*
 * Hides the icon for index -1; any other index selects a sprite from IconSprite and shows the
 * icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleMessageInfo : MonoBehaviour
{
    public Image Icon;
    public Sprite[] IconSprite;

    public void SetIcon(int iconIndex)
    {
        if(iconIndex == -1)
        {
            Icon.gameObject.SetActive(false);
        }
        else
        {
            Icon.sprite = IconSprite[iconIndex];
            Icon.gameObject.SetActive(true);
        }
    }
}
