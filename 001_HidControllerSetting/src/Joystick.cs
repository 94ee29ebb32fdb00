/*
 * Joystick type and axis enums, and an interface that is updated with a 2D axis and exposes three
 * positions.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public enum JoystickType { Fixed, Floating, Dynamic }
public enum AxisOptions { Both, Horizontal, Vertical  }

public interface IArrowUpdator
{
	void Update(Vector2 axis);
	Vector2 Pos { get; }
	Vector2 QuickPos { get; }
	Vector2 RawPos { get; }
}
