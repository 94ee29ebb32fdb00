/*
 * Defines TechouOptionRequest, a wire message with a single int32, SelectCursor, as field number
 * 1. ParseFrom creates a finished instance and hands it to MergeFrom, which reads until the input
 * ends and skips unknown tags. WriteTo and CalcSerializedSize both skip the field when it is 0, so
 * the size they give agrees with the output.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class TechouOptionRequest : Message {
    #region Construction
    static readonly TechouOptionRequest defaultInstance = new TechouOptionRequest();

    public TechouOptionRequest() {}

    public static TechouOptionRequest CreateInstance() {
      TechouOptionRequest returnMessage = new TechouOptionRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static TechouOptionRequest CreateEmpty() {
      return new TechouOptionRequest();
    }

    public static TechouOptionRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static TechouOptionRequest ParseFrom(byte[] data) {
      TechouOptionRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static TechouOptionRequest ParseFrom(Stream input) {
      TechouOptionRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static TechouOptionRequest ParseFrom(CodedInputStream input) {
      TechouOptionRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 encoded as a varint. A zero tag throws, an end-group tag returns, and any
    /// other tag is passed to SkipField and lost.
    /// </summary>
    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
      switch (tag) {
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
        default: {
          if (WireFormat.IsEndGroupTag(tag)) {
            return;
          }
          input.SkipField();
          break;
        }
        case 8: {
          // A repeated field 1 replaces the earlier value rather than accumulating.
          input.ReadInt32(ref SelectCursor);
          break;
        }
      }
      }
    }
    #endregion

    public int SelectCursor = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // The default 0 is left out, so an instance that was never set encodes to zero bytes.
      if (SelectCursor != 0) {
        output.WriteInt32(1, SelectCursor);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SelectCursor != 0) {
        // SelectCursor = 2 costs 1 tag byte + 1 varint byte = 2. A negative cursor costs 1 + 10 =
        // 11.
        size += CodedOutputStream.ComputeInt32Size(1, SelectCursor);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
