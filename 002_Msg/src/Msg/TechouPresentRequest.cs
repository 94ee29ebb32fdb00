/*
 * Defines TechouPresentRequest, a wire message carrying one int32, CursorTouch, under field number
 * 1. ParseFrom starts from a finished instance and MergeFrom reads tags until the input ends,
 * discarding unknown ones. WriteTo and CalcSerializedSize use the same non-zero test, keeping the
 * computed size equal to the written length.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class TechouPresentRequest : Message {
    #region Construction
    static readonly TechouPresentRequest defaultInstance = new TechouPresentRequest();

    public TechouPresentRequest() {}

    public static TechouPresentRequest CreateInstance() {
      TechouPresentRequest returnMessage = new TechouPresentRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static TechouPresentRequest CreateEmpty() {
      return new TechouPresentRequest();
    }

    public static TechouPresentRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static TechouPresentRequest ParseFrom(byte[] data) {
      TechouPresentRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static TechouPresentRequest ParseFrom(Stream input) {
      TechouPresentRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static TechouPresentRequest ParseFrom(CodedInputStream input) {
      TechouPresentRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint, (1 &lt;&lt; 3) | 0. A zero tag throws, an end-group tag ends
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
          // Fills the field in place; if field 1 appears twice, the second value is kept.
          input.ReadInt32(ref CursorTouch);
          break;
        }
      }
      }
    }
    #endregion

    public int CursorTouch = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // A value of 0 is not sent, so the receiver cannot tell it apart from a missing field.
      if (CursorTouch != 0) {
        output.WriteInt32(1, CursorTouch);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (CursorTouch != 0) {
        // CursorTouch = 1 costs 2 bytes, 300 costs 3 bytes, and -1 costs 11 bytes (1 tag byte plus
        // a 10-byte varint).
        size += CodedOutputStream.ComputeInt32Size(1, CursorTouch);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
