/*
 * Button that turns red while HidControllerSetting.Instance is not initialized and white
 * otherwise, and calls OnInitialize on that shared instance when clicked.
 */
using UnityEngine;

namespace HidControllerSetting
{
    public class InitializeButton : ButtonBase
    {
        void Update()
        {
            if (!HidControllerSetting.Instance.IsInitialized)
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
            HidControllerSetting.Instance.OnInitialize();
        }
    }
}
