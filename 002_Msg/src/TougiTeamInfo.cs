/*
 * References for one record row: member icons, rank, score, combat power text and new-record
 * marker.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TougiTeamInfo : MonoBehaviour
{
	public RawImage[] membersImg;
	public TextMeshProUGUI order;
	public TextMeshProUGUI highScore;
	public TextMeshProUGUI battleValue;
	public GameObject NewRecordRemind;
}
