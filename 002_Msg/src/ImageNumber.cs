using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a number with one digit sprite per image, the last image holding the ones. Leading zeros
/// are hidden, and a number too long for the images shows its lowest digits. NumberSprites are
/// the sprites of 0 to 9.
/// </summary>
public class ImageNumber : MonoBehaviour
{
    public Sprite[] NumberSprites = new Sprite[10];
    public Image[] Digits = new Image[0];

    public void SetNumber(int number)
    {
        var text = Mathf.Max(0, number).ToString();
        for (int i = 0; i < Digits.Length; i++)
        {
            var index = text.Length - Digits.Length + i;
            Digits[i].enabled = index >= 0;
            if (index >= 0)
            {
                Digits[i].sprite = NumberSprites[text[index] - '0'];
            }
        }
    }
}
