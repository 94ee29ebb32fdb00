/// <summary>
/// A message from the engine that acts on arrival.
/// </summary>
public interface IMessageProcessor
{
  void Process();
}
