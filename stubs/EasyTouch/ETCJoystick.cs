// Stand-in for EasyTouch's ETCJoystick and ETCAxis: an on-screen joystick whose axes hold the values a touch would set.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
	public ETCAxis axisX = new ETCAxis();
	public ETCAxis axisY = new ETCAxis();
}

[System.Serializable]
public class ETCAxis
{
	public float axisValue;
}
