/*
 * Displays one titled character stat as its current value and, when it will change, an arrow
 * followed by the new value.
 */
using TMPro;
using UnityEngine;

public class TrainingCharacterPropertyData
{
    public string Title { get; set; }
    public int Current { get; set; }
    public int Become { get; set; }
}

public class TrainingCharacterProperty : MonoBehaviour
{
    public TextMeshProUGUI Title;
    public TextMeshProUGUI Current;
    public TextMeshProUGUI Arrow;
    public TextMeshProUGUI Become;

    public void FillData(TrainingCharacterPropertyData data)
    {
        Title.SetText(data.Title);
        Current.SetText($"{data.Current}");
        var _arrowFlag = !data.Current.Equals(data.Become);
        Arrow.SetText(_arrowFlag ? ">" : "");
        Become.SetText(_arrowFlag ? $"{data.Become}" : "");
        // Equal values hide the arrow and the new value. A rise colours the new value green and a
        // fall colours it red, e.g. "10 > 8" in red.
        Become.SetColor(data.Become > data.Current ? Color.green : Color.red);
    }
}
