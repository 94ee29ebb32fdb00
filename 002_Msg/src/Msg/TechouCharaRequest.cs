/*
 * Defines TechouCharaRequest, a wire message with two int32 fields: CharacterCursor as field 1 and
 * KizunaLevelCursor as field 2. ParseFrom creates a finished instance, and MergeFrom fills the
 * fields from tags 8 and 16 while skipping any others. WriteTo and CalcSerializedSize leave out
 * any field equal to 0. They must keep the same tests so the size matches the output.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class TechouCharaRequest : Message {
    #region Construction
    static readonly TechouCharaRequest defaultInstance = new TechouCharaRequest();

    public TechouCharaRequest() {}

    public static TechouCharaRequest CreateInstance() {
      TechouCharaRequest returnMessage = new TechouCharaRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static TechouCharaRequest CreateEmpty() {
      return new TechouCharaRequest();
    }

    public static TechouCharaRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static TechouCharaRequest ParseFrom(byte[] data) {
      TechouCharaRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static TechouCharaRequest ParseFrom(Stream input) {
      TechouCharaRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static TechouCharaRequest ParseFrom(CodedInputStream input) {
      TechouCharaRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 and tag 16 is field 2, both varints, (n &lt;&lt; 3) | 0. A zero tag throws,
    /// an end-group tag ends the read, and unknown tags are skipped. A repeated field keeps its
    /// last value.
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
          input.ReadInt32(ref CharacterCursor);
          break;
        }
        case 16: {
          input.ReadInt32(ref KizunaLevelCursor);
          break;
        }
      }
      }
    }
    #endregion

    public int CharacterCursor = 0;
    public int KizunaLevelCursor = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Zero is not sent, so a reader sees an explicit 0 and a missing field the same way.
      if (CharacterCursor != 0) {
        output.WriteInt32(1, CharacterCursor);
      }
      if (KizunaLevelCursor != 0) {
        output.WriteInt32(2, KizunaLevelCursor);
      }
    }

    /// <summary>
    /// With CharacterCursor = 5 and KizunaLevelCursor = 200, the size is (1 + 1) + (1 + 2) = 5
    /// bytes. If both are 0, the size is 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (CharacterCursor != 0) {
        size += CodedOutputStream.ComputeInt32Size(1, CharacterCursor);
      }
      if (KizunaLevelCursor != 0) {
        size += CodedOutputStream.ComputeInt32Size(2, KizunaLevelCursor);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
