/*
 * Adds to the game view a typed protobuf frame message, which subclasses fill from each incoming
 * UpdateFrame through setUpdateFrame.
 */
using Google.ProtocolBuffers;
using Msg;

public abstract class BaseGameViewEx<Mode, T> : BaseGameView<Mode>, IUpdateFrame<T>
  where T : Google.ProtocolBuffers.Message, new()
{
  public T UpdateFrame { get; protected set; }
  protected readonly T default_ = new T();
  protected abstract void setUpdateFrame(Msg.UpdateFrame mes);
}
