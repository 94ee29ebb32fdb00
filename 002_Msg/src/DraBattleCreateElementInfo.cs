/*
 * Holds the two labels that the creation page fills for each material row: the material name and
 * its needed/owned count.
 */
using TMPro;
using UnityEngine;

public class DraBattleCreateElementInfo : MonoBehaviour
{
    public TextMeshProUGUI elementName;
    public TextMeshProUGUI CountMessage;
}
