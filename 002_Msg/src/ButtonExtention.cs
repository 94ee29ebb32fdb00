/*
 * Drives a button's Animator from pointer events. A pointer-down is latched and turned into a
 * Pressed trigger on a later Update. Leaving the pointer or calling Deselect fires Normal.
 * IsSelect is true in any animator state other than Normal.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(Selectable))]
public class ButtonExtention : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, ISelectableGroupElement
{
	Animator animator_;

	void Awake()
	{
		animator_ = GetComponent<Animator>();
	}

	public GameObject GameObject { get { return gameObject; } }
	public bool IsSelect { get { return !animator_.IsState("Normal"); } }

	bool isPressed { get { return animator_.IsState("Pressed"); } }

	void setNormal()
	{
		animator_.SetTrigger("Normal");
	}

	public void Deselect()
	{
		setNormal();
	}

	bool pressed_;
	public void OnPointerDown(PointerEventData eventData)
	{
		pressed_ = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		setNormal();
	}

	void Update()
	{
		// While the animator is already in Pressed, the latched press waits and fires once the
		// state leaves Pressed.
		if (!isPressed && pressed_)
		{
			pressed_ = false;
			animator_.SetTrigger("Pressed");
		}
	}
}
