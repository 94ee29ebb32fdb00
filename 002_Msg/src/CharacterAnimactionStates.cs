/// <summary>
/// The frame cycle a board piece plays; Non plays none, for named animator clips.
/// </summary>
public enum CharacterAnimactionStates
{
	Non,
	Idle,
	MovingUp,
	MovingDown,
	MovingLeft,
	MovingRight,
	Happy,
	Sad
}
