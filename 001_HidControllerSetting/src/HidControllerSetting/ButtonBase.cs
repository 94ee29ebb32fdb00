using UnityEngine;
using UnityEngine.UI;

namespace HidControllerSetting
{
    /// <summary>
    /// A screen button: a click on the Button runs OnClick, and ChangeColor tints its Image.
    /// </summary>
    [RequireComponent(typeof(Image), typeof(Button))]
    public abstract class ButtonBase : MonoBehaviour
    {
        Image image_;

        void Awake()
        {
            image_ = GetComponent<Image>();
            GetComponent<Button>().onClick.AddListener(OnClick);
        }

        protected abstract void OnClick();

        protected void ChangeColor(Color color)
        {
            image_.color = color;
        }
    }
}
