/*
 * Defines SaveDataJobRequest, a wire message that carries one bytes field, DataBuf, under field
 * number 1. ParseFrom creates a finished instance, and MergeFrom reads tags until the input ends,
 * skipping unknown ones. WriteTo and the size calculation both compare DataBuf against a freshly
 * constructed ByteString to decide whether field 1 is present.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class SaveDataJobRequest : Message {
    #region Construction
    static readonly SaveDataJobRequest defaultInstance = new SaveDataJobRequest();

    public SaveDataJobRequest() {}

    public static SaveDataJobRequest CreateInstance() {
      SaveDataJobRequest returnMessage = new SaveDataJobRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static SaveDataJobRequest CreateEmpty() {
      return new SaveDataJobRequest();
    }

    public static SaveDataJobRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static SaveDataJobRequest ParseFrom(byte[] data) {
      SaveDataJobRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static SaveDataJobRequest ParseFrom(Stream input) {
      SaveDataJobRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static SaveDataJobRequest ParseFrom(CodedInputStream input) {
      SaveDataJobRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 10 is field 1 with the length-delimited wire type. A zero tag throws, and an end-group
    /// tag returns.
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
        case 10: {
          // A later occurrence assigns DataBuf again, replacing the earlier bytes instead of
          // appending to them.
          input.ReadBytes(ref DataBuf);
          break;
        }
      }
      }
    }
    #endregion

    /// <summary>
    /// Starts as a new ByteString, the same kind of value that WriteTo and CalcSerializedSize
    /// compare against.
    /// </summary>
    public Google.ProtocolBuffers.ByteString DataBuf = new Google.ProtocolBuffers.ByteString();

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Keep this test identical to the one in CalcSerializedSize, or SerializedSize will disagree
      // with the written bytes.
      if (DataBuf != new Google.ProtocolBuffers.ByteString()) {
        output.WriteBytes(1, DataBuf);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      // For a 10-byte buffer the field costs 1 tag byte + 1 length byte + 10 = 12 bytes.
      if (DataBuf != new Google.ProtocolBuffers.ByteString()) {
        size += CodedOutputStream.ComputeBytesSize(1, DataBuf);
      }
      return size;
    }

    /// <summary>
    /// Recomputed on each read.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
