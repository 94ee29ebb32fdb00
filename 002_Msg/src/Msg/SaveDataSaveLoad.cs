/*
 * Defines SaveDataSaveLoad, a wire message that wraps one embedded SaveDataJob under field number
 * 1. ParseFrom builds a finished instance, and MergeFrom reads into the existing Job object.
 * WriteTo and CalcSerializedSize both test Job for null, so the size they report matches what is
 * written.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class SaveDataSaveLoad : Message {
    #region Construction
    static readonly SaveDataSaveLoad defaultInstance = new SaveDataSaveLoad();

    public SaveDataSaveLoad() {}

    public static SaveDataSaveLoad CreateInstance() {
      SaveDataSaveLoad returnMessage = new SaveDataSaveLoad();
      returnMessage.Finish();
      return returnMessage;
    }

    public static SaveDataSaveLoad CreateEmpty() {
      return new SaveDataSaveLoad();
    }

    public static SaveDataSaveLoad DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static SaveDataSaveLoad ParseFrom(byte[] data) {
      SaveDataSaveLoad returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static SaveDataSaveLoad ParseFrom(Stream input) {
      SaveDataSaveLoad returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static SaveDataSaveLoad ParseFrom(CodedInputStream input) {
      SaveDataSaveLoad returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 10 is field 1 with the length-delimited wire type. Zero tags throw, end-group tags
    /// return, and unknown tags are skipped.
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
          // Passes the existing Job, so the parsed fields land in that object and repeated field-1
          // entries merge into it.
          input.ReadMessage(Job);
          break;
        }
      }
      }
    }
    #endregion

    /// <summary>
    /// Non-null from the start, so field 1 is written even if never touched. Set it to null to
    /// leave it out.
    /// </summary>
    public SaveDataJob Job = new SaveDataJob();

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Job != null) {
        output.WriteMessage(1, Job);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Job != null) {
        // An inner Job of 20 bytes gives 1 tag byte + 1 length byte + 20 = 22.
        size += CodedOutputStream.ComputeMessageSize(1, Job);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
