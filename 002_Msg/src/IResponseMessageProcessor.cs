/// <summary>
/// A message from the engine that is answered: the returned message goes back in the next batch.
/// </summary>
public interface IResponseMessageProcessor
{
  Google.ProtocolBuffers.Message Process();
}
