/*
 * Drives the game's touch area with simulated mouse input and checks how press time and pointer
 * travel sort a gesture into long press, drag, flick or tap. Each test gets fresh state from the
 * constructor. It then uses Down, MoveTo and Up, which set the pointer or button and advance the
 * loop one step so the input module sees each change.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class TouchTests
{
	readonly TouchArea area_;
	readonly TouchAreaHandler handler_;

	// The game's input module with the mouse on, over a 200x200 touch area centred on the screen origin.
	public TouchTests()
	{
		// Clear world and input state first so objects and keys from an earlier test never carry
		// over.
		World.Reset();
		InputState.Clear();
		Input.mousePosition = Vector3.zero;
		var es = new GameObject("EventSystem").AddComponent<EventSystem>();
		es.gameObject.AddComponent<CustomStandaloneInputModule>().SetIfUseMouse(true);
		var go = new GameObject("Area", typeof(RectTransform));
		((RectTransform)go.transform).sizeDelta = new Vector2(200, 200);
		go.AddComponent<Image>();
		area_ = go.AddComponent<TouchArea>();
		handler_ = go.AddComponent<TouchAreaHandler>();
		// One step lets the event system pick up the new area before any press.
		Loop.Step();
	}

	void Down(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y);
		InputState.SetKey(KeyCode.Mouse0, true);
		Loop.Step();
	}

	void MoveTo(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y);
		Loop.Step();
	}

	void Up()
	{
		InputState.SetKey(KeyCode.Mouse0, false);
		Loop.Step();
	}

	[Fact]
	public void LongPressIsNoTap()
	{
		Down(0, 0);
		Loop.Run(10);
		// Ten runs after pressing are still short of a long press, and five more reach it.
		Assert.False(area_.LongTaped || handler_.IsLongTapping);
		Loop.Run(5);
		Assert.True(area_.LongTaped && handler_.IsLongTapping);
		Up();
		Assert.True(area_.Released);
		// Releasing after a long press gives no tap on either component.
		Assert.False(area_.Taped || handler_.Taped);
	}

	[Fact]
	public void DragFollowsThePointerAndIsNoTap()
	{
		Down(5, 0);
		MoveTo(7, 0);
		// Moving 2 units from the press point does not yet start a drag.
		Assert.False(area_.Dragging);
		MoveTo(35, 10);
		MoveTo(45, 10);
		Assert.True(area_.Dragging && handler_.IsDraged);
		// The delta is measured from the press point: (45,10) minus (5,0) gives (40,10).
		Assert.Equal(new Vector2(40, 10), area_.DragDelta);
		Assert.True(area_.IsSlideRight);
		Up(); // a quick drag, released before a long press
		Assert.True(area_.Dragged && !area_.Dragging);
		Assert.False(area_.Taped || handler_.Taped);
	}

	[Fact]
	public void QuickSwipeIsAFlickInItsDirection()
	{
		Down(50, 0);
		MoveTo(-30, 5);
		Up();
		// An 80-unit move to the left within one step before release counts as a left flick.
		Assert.True(area_.Flicked && area_.IsFlickedLeft);
		Assert.False(area_.IsFlickedRight || area_.IsFlickedUp || area_.IsFlickedDown);
		area_.ClearFlickInfo();
		Assert.False(area_.Flicked);

		Loop.Run(5);
		Down(0, -50);
		MoveTo(0, 40);
		// Holding for twenty runs after the upward swipe before release means no flick is
		// recorded.
		Loop.Run(20);
		Up();
		Assert.False(area_.Flicked);
	}
}
