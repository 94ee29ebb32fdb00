/*
 * Defines TrialRetryRequest, a wire message with a single int32, SelectCursor, numbered 1.
 * ParseFrom creates a finished instance and MergeFrom reads tags until the input ends, dropping
 * unknown ones. WriteTo and CalcSerializedSize apply the same non-zero test, so a value of 0 is
 * neither written nor counted in the size.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class TrialRetryRequest : Message {
    #region Construction
    static readonly TrialRetryRequest defaultInstance = new TrialRetryRequest();

    public TrialRetryRequest() {}

    public static TrialRetryRequest CreateInstance() {
      TrialRetryRequest returnMessage = new TrialRetryRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static TrialRetryRequest CreateEmpty() {
      return new TrialRetryRequest();
    }

    public static TrialRetryRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static TrialRetryRequest ParseFrom(byte[] data) {
      TrialRetryRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static TrialRetryRequest ParseFrom(Stream input) {
      TrialRetryRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static TrialRetryRequest ParseFrom(CodedInputStream input) {
      TrialRetryRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint. A zero tag throws, an end-group tag stops the read, and other
    /// tags are skipped without being kept.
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
          // A repeated field 1 replaces the stored value, so the last one wins.
          input.ReadInt32(ref SelectCursor);
          break;
        }
      }
      }
    }
    #endregion

    public int SelectCursor = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Leaves out the default 0, so a receiver reads 0 whether it was sent or not.
      if (SelectCursor != 0) {
        output.WriteInt32(1, SelectCursor);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SelectCursor != 0) {
        // SelectCursor = 1 needs 2 bytes and 128 needs 3, while a negative value needs 11 because
        // its varint is 10 bytes.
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
