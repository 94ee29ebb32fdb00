using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One character portrait on an event thumbnail: "tag|id|face" placed at its x position.
/// </summary>
public class EventGalleryViewImg : MonoBehaviour
{
    public Image CharacterImg;

    public void SetImage(string data, int posX)
    {
        var values = data.Split('|');
        DataConvertBase<CharacterDataManager>.Instance.GetBustupSpriteById(CharacterImg,
            (DraIkuseiEnums.ProductTag)int.Parse(values[0]), values[1], values[2], CharacterDataManager.resizeType.UseData);

        var rect = CharacterImg.rectTransform;
        rect.anchoredPosition = new Vector2(posX, rect.anchoredPosition.y);
    }
}
