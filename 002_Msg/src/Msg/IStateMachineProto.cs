/*
 * Minimal state-machine contract that only exposes whether it is active.
 */
namespace Msg
{
	internal interface IStateMachineProto
	{
		bool IsActive
		{
			get;
		}
	}
}
