/*
 * Button that shows red while HidControllerSetting.Instance.IsDarty is true and white otherwise,
 * and calls OnSave on that shared instance when clicked.
 */
using UnityEngine;

namespace HidControllerSetting
{
    public class SaveButton : ButtonBase
    {
        void Update()
        {
            if (HidControllerSetting.Instance.IsDarty)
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
            HidControllerSetting.Instance.OnSave();
        }
    }
}
