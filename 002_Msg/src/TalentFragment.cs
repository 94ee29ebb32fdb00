/*
 * Shows a value beside its coloured fragment icon and, when a change is pending, an arrow and the
 * new value. TalentFragmentData carries the colour and both numbers.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TalentFragmentData
{
    public Color Color { get; set; }
    public int Current { get; set; }
    public int Become { get; set; }
}

public class TalentFragment : MonoBehaviour
{
    public Image Fragment;
    public TextMeshProUGUI Current;
    public TextMeshProUGUI Arrow;
    public TextMeshProUGUI Become;

    public void FillData(TalentFragmentData data)
    {
        Fragment.SetColor(data.Color);
        Current.SetText($"{data.Current}");
        var _arrowFlag = !data.Current.Equals(data.Become);
        Arrow.SetText(_arrowFlag ? ">" : "");
        Become.SetText(_arrowFlag ? $"{data.Become}" : "");
        // A rise is green and a fall is red, e.g. "3 > 5" in green. When the values are equal, the
        // new value is blank, so its colour does not show.
        Become.SetColor(data.Become > data.Current ? Color.green : Color.red);
    }
}
