/*
 * Input state-machine contract that adds IsMain to the IsActive flag inherited from
 * IStateMachineProto.
 */
namespace Msg
{
	internal interface IInputProto : IStateMachineProto
	{
		bool IsMain
		{
			get;
		}
	}
}
