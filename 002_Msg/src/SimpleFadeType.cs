/*
 * Four fade patterns, numbered 0 to 3 in declared order.
 */
using System.Runtime.CompilerServices;


public enum SimpleFadeType
{
	InOut,
	In,
	Out,
	FadeInOut
}
