/*
 * Copies the inspector text colour, outline colour and outline width onto the TextMeshProUGUI on
 * this object once, in Start. Field changes made after Start are not applied.
 */
using TMPro;
using UnityEngine;

public class TmpDecorator : MonoBehaviour
{
    public Color32 TextColor = Color.white;
    public Color32 OutlineColor = Color.black;
    public float OutlineWidth = 0;

    private TextMeshProUGUI textMeshProUGUI_;
    
    // Start is called before the first frame update
    private void Start()
    {
        textMeshProUGUI_ = GetComponent<TextMeshProUGUI>();
        textMeshProUGUI_.outlineColor = OutlineColor;
        textMeshProUGUI_.outlineWidth = OutlineWidth;
        textMeshProUGUI_.faceColor = TextColor;
    }
}
