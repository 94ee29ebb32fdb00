/*
 * Defines TechouKisekaeRequest, a wire message that holds one int32, SelectItem, as field number
 * 1. ParseFrom creates a finished instance and passes it to MergeFrom, which reads until the input
 * ends and skips unknown tags. WriteTo and CalcSerializedSize both omit the field when it is 0, so
 * the reported size always matches the bytes written.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class TechouKisekaeRequest : Message {
    #region Construction
    static readonly TechouKisekaeRequest defaultInstance = new TechouKisekaeRequest();

    public TechouKisekaeRequest() {}

    public static TechouKisekaeRequest CreateInstance() {
      TechouKisekaeRequest returnMessage = new TechouKisekaeRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static TechouKisekaeRequest CreateEmpty() {
      return new TechouKisekaeRequest();
    }

    public static TechouKisekaeRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static TechouKisekaeRequest ParseFrom(byte[] data) {
      TechouKisekaeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static TechouKisekaeRequest ParseFrom(Stream input) {
      TechouKisekaeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static TechouKisekaeRequest ParseFrom(CodedInputStream input) {
      TechouKisekaeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint, (1 &lt;&lt; 3) | 0. A zero tag throws, an end-group tag
    /// returns, and other tags are discarded by SkipField.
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
          // Reads straight into the field; a second occurrence overwrites the first.
          input.ReadInt32(ref SelectItem);
          break;
        }
      }
      }
    }
    #endregion

    public int SelectItem = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // The default 0 is not encoded, so an untouched message serializes to nothing.
      if (SelectItem != 0) {
        output.WriteInt32(1, SelectItem);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SelectItem != 0) {
        // SelectItem = 3 costs 1 tag byte + 1 varint byte = 2, and 128 costs 1 + 2 = 3. Any
        // negative value costs 1 + 10 = 11.
        size += CodedOutputStream.ComputeInt32Size(1, SelectItem);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
