/*
 * Shows one input of the shared HidControllerSetting instance as a toggle row. Awake reads the
 * input name and finds the labels, and Start loads a stored range and hooks the toggle. Update
 * then polls the instance each frame: it mirrors the checked state, widens a running maximum and
 * minimum, reports a widened range for axes only, and writes the value text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HidControllerSetting
{
    public class InputInfo : MonoBehaviour
    {
        string buttonName_;
        /// <summary>
        /// These bounds start at opposite extremes so the first value read sets both of them,
        /// unless OnLoadMaxMinValue replaces them through its ref arguments.
        /// </summary>
        float maxValue_ = float.MinValue;
        float minValue_ = float.MaxValue;
        bool isAxis_;

        Toggle toggle_;
        Text buttonText_;
        Text valueText_;
        float value_;

        float newMaxValue_;
        float newMinValue_;

        void Awake()
        {
            buttonName_ = gameObject.name;
            toggle_ = GetComponent<Toggle>();
            // Names starting with 'A' are treated as axes, and an empty object name throws here.
            isAxis_ = buttonName_[0] == 'A';

            // 名前を反映する
            Text[] texts = GetComponentsInChildren<Text>();
            foreach (Text text in texts)
            {
                if (text.name == "Label")
                {
                    buttonText_ = text;
                    buttonText_.text = buttonName_;
                }
                else if (text.name == "Label (1)")
                {
                    valueText_ = text;
                }
            }
        }

        void Start()
        {
            toggle_.isOn = false;
            // The listener is added after isOn is reset to false, so that reset does not call
            // OnChecked.
            toggle_.onValueChanged.AddListener(OnValueChanged);

            HidControllerSetting.Instance.OnLoadMaxMinValue(buttonName_, ref maxValue_, ref minValue_);
        }

        void Update()
        {
            // チェック状態を反映させる
            toggle_.isOn = HidControllerSetting.Instance.IsChecked(buttonName_);

            // 値を反映させる
            value_ = HidControllerSetting.Instance.GetValue(buttonName_);

            // Axisの場合は最大最小値との兼ね合いも考慮する
            newMaxValue_ = maxValue_ < value_ ? value_ : maxValue_;
            newMinValue_ = minValue_ < value_ ? minValue_ : value_;
            // For example, with a range of -0.2 to 0.8 and a value of 0.9, the maximum becomes
            // 0.9, is stored and, for axes, is reported. A value inside the range changes nothing.
            if (newMaxValue_ != maxValue_ || newMinValue_ != minValue_)
            {
                maxValue_ = newMaxValue_;
                minValue_ = newMinValue_;
                if (isAxis_)
                {
                    HidControllerSetting.Instance.OnChangeMaxMinValue(buttonName_, maxValue_, minValue_);
                }
            }

            // Axis values print with three decimals and turn green while IfDifferValue holds.
            // Button rows show True only when the value is exactly 1.
            if (isAxis_)
            {
                var format = HidControllerSetting.Instance.IfDifferValue(buttonName_)
                    ? "<color=green>{0:0.000}</color>"
                    : "{0:0.000}"
                    ;

                valueText_.text = string.Format(format, value_);
            }
            else if (value_ == 1f)
            {
                valueText_.text = "<color=green>True</color>";
            }
            else
            {
                valueText_.text = "False";
            }
        }

        /// <summary>
        /// This also fires when Update assigns isOn a changed value, so a state read from IsChecked
        /// is passed straight back to OnChecked.
        /// </summary>
        void OnValueChanged(bool value)
        {
            HidControllerSetting.Instance.OnChecked(buttonName_, value);
        }
    }
}
