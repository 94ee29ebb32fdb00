/*
 * Shows one slot of the random picker. Init clears the highlight and card images and sets the
 * default sprites, ResetCardIcon and SetHightLightImg switch between the wait and highlight
 * animations on each cycling step, and PlayOnSelectAnimation marks a final pick. Mode adds extras:
 * RandomSkill shows the second card on highlight, and Treasure lets SetIcon show a sprite.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RandomPickInfo : MonoBehaviour
{
    private DraIkuseiEnums.RandomPickerMode Mode;

    public TextMeshProUGUI[] Texts;

    public GameObject HightLight;

    public Image[] Cards;

    public Image Icon;

    public int amount;

    public Image BgImg;

    public Image HightLightBgImg;

    public Sprite[] BgSprites;

    public Sprite[] HightLightBgSprites;

    public UIPlayable UIPlayable;

    public void Init(DraIkuseiEnums.RandomPickerMode mode)
    {
        Mode = mode;
        amount = 0;
        HightLight.SetActive(false);
        Cards.ToList().ForEach(x => x.enabled = false);
        Icon.gameObject.SetActive(true);
        // Index 1 is read from both sprite arrays, so each array needs at least two entries.
        BgImg.sprite = BgSprites[1];
        HightLightBgImg.sprite = HightLightBgSprites[1];
    }

    public void ResetCardIcon() 
    {
        amount = 0;
        UIPlayable.Play("fl_wait");
        Cards.ToList().ForEach(x => x.enabled = false);
    }

    public void SetHightLightImg()
    {
        amount++;
        UIPlayable.Play("fl_wait_on");
        if (Mode == DraIkuseiEnums.RandomPickerMode.RandomSkill) 
        {
            Cards[1].enabled = true;
        }
    }

    public void PlayOnSelectAnimation() 
    {
        UIPlayable.Play("fl_ok");
    }

    public void SetIcon(Sprite sprite) 
    {
        if (Mode == DraIkuseiEnums.RandomPickerMode.Treasure) 
        {
            Icon.gameObject.SetActive(true);
            Icon.sprite = sprite;
            Icon.SetNativeSize();
        }  
    }
    
}
