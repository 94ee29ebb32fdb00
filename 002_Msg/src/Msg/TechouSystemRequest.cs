/*
 * Defines TechouSystemRequest, a wire message that holds one int32, SelectMenu, under field number
 * 1. ParseFrom builds a finished instance and fills it through MergeFrom, which reads to the end
 * of input and skips tags it does not know. WriteTo and CalcSerializedSize both omit the field
 * when it is 0, so the two stay consistent.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class TechouSystemRequest : Message {
    #region Construction
    static readonly TechouSystemRequest defaultInstance = new TechouSystemRequest();

    public TechouSystemRequest() {}

    public static TechouSystemRequest CreateInstance() {
      TechouSystemRequest returnMessage = new TechouSystemRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static TechouSystemRequest CreateEmpty() {
      return new TechouSystemRequest();
    }

    public static TechouSystemRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static TechouSystemRequest ParseFrom(byte[] data) {
      TechouSystemRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static TechouSystemRequest ParseFrom(Stream input) {
      TechouSystemRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static TechouSystemRequest ParseFrom(CodedInputStream input) {
      TechouSystemRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 with the varint wire type. Zero tags are rejected, an end-group tag
    /// returns, and unknown tags are skipped.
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
          // The last field-1 value in the input overwrites any earlier one.
          input.ReadInt32(ref SelectMenu);
          break;
        }
      }
      }
    }
    #endregion

    public int SelectMenu = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Zero is the default and is not encoded, so an unset SelectMenu produces an empty message.
      if (SelectMenu != 0) {
        output.WriteInt32(1, SelectMenu);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SelectMenu != 0) {
        // SelectMenu = 4 takes 1 tag byte + 1 varint byte = 2, and 200 takes 1 + 2 = 3.
        size += CodedOutputStream.ComputeInt32Size(1, SelectMenu);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
