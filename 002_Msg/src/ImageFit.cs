/*
 * Resizes this UI object to the texture's own aspect ratio, growing it in small steps until it
 * reaches its parent's width or height. Fit does all the work and uses Digit and gcd to reduce the
 * ratio and pick the step size.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageFit : MonoBehaviour
{
    private Image image_;

    public void Fit()
    {
        var targetRect = transform.parent.rectTransform();
        if(image_ == null)
        {
            image_ = GetComponent<Image>();
        }
        Texture2D texture = null;
        if(image_.sprite != null)
        {
            texture = image_.sprite.texture;
        }
        // overrideSprite is checked after sprite, so its texture wins when both are set.
        if(image_.overrideSprite != null)
        {
            texture = image_.overrideSprite.texture;
        }
        if(texture == null)
        {
            Debug.Log("!! Texture Not Found !!");
            return;
        }
        // Example: a 1920x1080 texture reduces by gcd 120 to 16x9. Digit(16) is 2, so digit is 1,
        // and each step adds 1.6 by 0.9 until either side reaches the parent's limit, overshooting
        // by at most one step.
        var gcdValue = gcd(texture.width, texture.height);
        var textureX = texture.width / gcdValue;
        var textureY = texture.height / gcdValue;
        float x = 0f, y = 0f;
        var digit = textureX > textureY ? Digit(textureX) - 1 : Digit(textureY) - 1;
        var one = textureX / Mathf.Pow(10, digit);
        var oneY = textureY / Mathf.Pow(10, digit);

        while(x < targetRect.rect.width && y < targetRect.rect.height)
        {
            x += one;
            y += oneY;
        }

        transform.rectTransform().SetSize(x, y);
    }

    int Digit(float num)
    {
        return num == 0 ? 1 : (int)Mathf.Log10(num) + 1;
    }

    float gcd(float x, float y)
    {
        if(y == 0)
        {
            return x;    
        }
        return gcd(y, x % y);
    }
}
