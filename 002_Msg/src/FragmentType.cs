/// <summary>
/// Ordered as the fragment buttons and Msg.DraEventDrama.Types.Fragment.
/// </summary>
public enum FragmentType
{
	Red,
	Blue,
	Green
}
