/*
 * A button whose click calls OnDelete on the HidControllerSetting instance.
 */
namespace HidControllerSetting
{
    public class DeleteButton : ButtonBase
    {
        protected override void OnClick()
        {
            HidControllerSetting.Instance.OnDelete();
        }
    }
}
