using UnityEngine;
using UnityEngine.UI;

namespace HidControllerSetting
{
    /// <summary>
    /// A stick axis's boost, named "LeftAxis/UpDown" and the like by its parent and itself.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class BoostToggle : MonoBehaviour
    {
        string buttonName_;

        void Start()
        {
            buttonName_ = transform.parent.name + "/" + gameObject.name;
            Toggle toggle = GetComponent<Toggle>();
            // Shows the loaded boost before listening, so this initial change is not a check.
            toggle.isOn = HidControllerSetting.Instance.AxisBoostValue(buttonName_) > 1f;
            toggle.onValueChanged.AddListener(OnValueChanged);
        }

        void OnValueChanged(bool value)
        {
            HidControllerSetting.Instance.OnBoostChecked(buttonName_, value);
        }
    }
}
