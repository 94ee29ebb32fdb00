using UnityEngine;

namespace HidControllerSetting
{
    /// <summary>
    /// One pad input to learn, named "Group/Direction" by its parent and itself (LeftStick/Right).
    /// </summary>
    public class TargetButton : ButtonBase
    {
        string buttonName_;

        void Start()
        {
            buttonName_ = transform.parent.name + "/" + gameObject.name;
        }

        /// <summary>
        /// Polled every frame: yellow while waiting for its input, red while not set, white once set.
        /// </summary>
        void Update()
        {
            if (HidControllerSetting.Instance.IfSelected(buttonName_))
            {
                ChangeColor(Color.yellow);
            }
            else if (HidControllerSetting.Instance.IfNotSet(buttonName_))
            {
                ChangeColor(Color.red);
            }
            else
            {
                ChangeColor(Color.white);
            }
        }

        protected override void OnClick()
        {
            HidControllerSetting.Instance.OnClick(buttonName_);
        }
    }
}
