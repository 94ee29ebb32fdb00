/*
 * Defines TechouKotodamaRequest, a wire message whose only field is the int32 KotodamaCursor,
 * numbered 1. ParseFrom builds a finished instance and fills it through MergeFrom, which reads
 * tags to the end of input and drops any it does not know. WriteTo and CalcSerializedSize share
 * the same non-zero test, so a cursor of 0 is neither written nor counted.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class TechouKotodamaRequest : Message {
    #region Construction
    static readonly TechouKotodamaRequest defaultInstance = new TechouKotodamaRequest();

    public TechouKotodamaRequest() {}

    public static TechouKotodamaRequest CreateInstance() {
      TechouKotodamaRequest returnMessage = new TechouKotodamaRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static TechouKotodamaRequest CreateEmpty() {
      return new TechouKotodamaRequest();
    }

    public static TechouKotodamaRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static TechouKotodamaRequest ParseFrom(byte[] data) {
      TechouKotodamaRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static TechouKotodamaRequest ParseFrom(Stream input) {
      TechouKotodamaRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static TechouKotodamaRequest ParseFrom(CodedInputStream input) {
      TechouKotodamaRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 with the varint wire type. A zero tag is rejected, an end-group tag stops
    /// the read, and other tags are skipped.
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
          // Writes the decoded value directly into the field, so the last occurrence in the input
          // wins.
          input.ReadInt32(ref KotodamaCursor);
          break;
        }
      }
      }
    }
    #endregion

    public int KotodamaCursor = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Zero is the default and is omitted, so a reader gets 0 whether the sender wrote 0 or
      // nothing.
      if (KotodamaCursor != 0) {
        output.WriteInt32(1, KotodamaCursor);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (KotodamaCursor != 0) {
        // KotodamaCursor = 127 needs 1 tag byte + 1 varint byte = 2, while 128 needs 1 + 2 = 3.
        size += CodedOutputStream.ComputeInt32Size(1, KotodamaCursor);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
