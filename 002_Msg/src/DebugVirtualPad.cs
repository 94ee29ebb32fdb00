/*
 * Provides on-screen touch controls that inject debug input into the Hid layer. Toggle builds the
 * pad once through ResourceCache, parents it under the browser's top page and later only flips its
 * active state. Start collects the TouchArea components under the object. GameUpdate reads them
 * each time it is called: pushed buttons turn red and set a button bit or a Hid flag, and the two
 * analog pads become stick axes. GameUpdate uses the list Start filled, so it must not run before
 * Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DebugVirtualPad : MonoBehaviour
{
    public static DebugVirtualPad Instance;
    public TouchArea[] AnalogPads;

    TouchArea[] buttons_;
    float lastUpdatedAt_;

    public static void Toggle()
    {
        if (Instance == null)
        {
            ResourceCache
                .CreateAsComponent<DebugVirtualPad>("DebugVirtualPad")
                .Done((DebugVirtualPad c) =>
                {
                    Instance = c;
                    var test = Browser.Instance.PageTop.transform;
                    c.gameObject.transform.SetParent(test, false);
                    c.gameObject.SetActive(true);
                    return;
                });

            // The callback activates the new pad itself, so returning here keeps this same call
            // from toggling it straight back off.
            return;
        }
        Instance.gameObject.SetActive(!Instance.gameObject.activeSelf);
    }

    void Start()
    {
        buttons_ = gameObject.GetComponentsInChildren<TouchArea>();
    }

    void push(HidInputData.DATA_BUTTON.ButtonBitEnum button)
    {
        var b = HidControllerBase<HidController>.HidInput.Button;
        // OR-ing keeps bits already set by other buttons in the same pass; this method only ever
        // adds bits and never clears them.
        b.SetRawButtons(b.GetRawButtons() | (int)button);
    }

    public void GameUpdate()
    {
        if (!gameObject.activeSelf)
        {
            return;

        }
        foreach (var it in buttons_)
        {
            // Only children whose name starts with "Button" are treated as buttons, and Util.GetId
            // maps each one to a case below.
            if (it.name.StartsWith("Button"))
            {
                var id = Util.GetId(it);
                var img = Util.GetComponentSafe<Image>(it);
                if (it.Pushing)
                {
                    img.color = Color.red;
                    switch (id)
                    {
                        case 0: push(HidInputData.DATA_BUTTON.ButtonBitEnum.Left); break;
                        case 1: push(HidInputData.DATA_BUTTON.ButtonBitEnum.Up); break;
                        case 2: push(HidInputData.DATA_BUTTON.ButtonBitEnum.Right); break;
                        case 3: push(HidInputData.DATA_BUTTON.ButtonBitEnum.Down); break;

                        // These cases set Hid flags directly instead of raw button bits.
                        case 4: Hid.Pad.Down = true; break;
                        case 5: Hid.Pad.Left = true; break;
                        case 6: Hid.Pad.Right = true; break;
                        case 7: Hid.Pad.Up = true; break;

                        case 8: Hid.RightStick.Button = true; break;
                        case 9: Hid.LeftStick.Button = true; break;
                        case 10: push(HidInputData.DATA_BUTTON.ButtonBitEnum.Start); break;
                        case 11: push(HidInputData.DATA_BUTTON.ButtonBitEnum.Select); break;

                        case 12: push(HidInputData.DATA_BUTTON.ButtonBitEnum.R); break;
                        case 13: push(HidInputData.DATA_BUTTON.ButtonBitEnum.L); break;
                    }
                }
                else
                {
                    // Releasing a button only restores its colour; no input bit or flag is cleared
                    // here.
                    img.color = Color.white;
                }
                // This loop sits inside the button loop, so the stick axes are written once per
                // Button child and not at all when there are none.
                for (int i = 0; i < 2; ++i)
                {
                    // AnalogPads needs at least two entries: index 0 drives the left stick and
                    // index 1 the right stick.
                    var pad = AnalogPads[i];
                    if (pad.Pushing)
                    {
                        // Dividing by 120 and clamping gives the axis value, e.g. a position of
                        // (60, -300) becomes (0.5, -2.5) and then (0.5, -1).
                        var axis = pad.CurrentPosition / 120;
                        axis.x = Mathf.Clamp(axis.x, -1, 1);
                        axis.y = Mathf.Clamp(axis.y, -1, 1);
                        if (i == 0)
                        {
                            Hid.LeftStick.AxisX = axis.x;
                            Hid.LeftStick.AxisY = axis.y;
                        }
                        else
                        {
                            Hid.RightStick.AxisX = axis.x;
                            Hid.RightStick.AxisY = axis.y;
                        }
                    }
                }
            }
        }
    }
}
