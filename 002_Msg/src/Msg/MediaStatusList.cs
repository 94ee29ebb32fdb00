/*
 * Defines a flat protocol buffer message that reports the state of one media channel. It holds the
 * channel number, a MediaItemStatus value, and played, ready and pause flags. It has no repeated
 * field and does not implement IMessageProcessor. MergeFrom fills the five fields from varint tags
 * 8 to 40. WriteTo and CalcSerializedSize emit only the fields that differ from their defaults.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  public sealed class MediaStatusList : pb::Message {
    public int Channel;
    public MediaStatusList.Types.MediaItemStatus Status;
    public bool Played;
    public bool Ready;
    public bool Pause;
    private static readonly MediaStatusList defaultInstance = new MediaStatusList();
    public static class Types {
      /// <summary>
      /// Stop is 0 and so the default. A status of Stop is never written, and a message with no
      /// status field reads back as Stop.
      /// </summary>
      public enum MediaItemStatus {
        MediaItemStatusStop = 0,
        MediaItemStatusPrepare = 1,
        MediaItemStatusPlaywait = 2,
        MediaItemStatusPlaying = 3,
        MediaItemStatusPlayend = 4,
        MediaItemStatusStopping = 5,
        MediaItemStatusError = 6,
      }
  
    }
    public MediaStatusList() { }
    public static MediaStatusList CreateInstance() {
      MediaStatusList result = new MediaStatusList();
      result.Finish();
      return result;
    }
    public static MediaStatusList CreateEmpty() {
      return new MediaStatusList();
    }
    public static MediaStatusList DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }
    public override void Finish() {
    }

    public static MediaStatusList ParseFrom(byte[] data) {
      MediaStatusList result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static MediaStatusList ParseFrom(global::System.IO.Stream input) {
      MediaStatusList result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static MediaStatusList ParseFrom(pb::CodedInputStream input) {
      MediaStatusList result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// All five fields are varints (wire type 0), so field n has tag n &lt;&lt; 3, giving 8, 16,
    /// 24, 32 and 40. Any other tag is skipped.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 8:
            input.ReadInt32(ref Channel);
            break;
          case 16:
            input.ReadEnum<MediaStatusList.Types.MediaItemStatus>(ref Status);
            break;
          case 24:
            input.ReadBool(ref Played);
            break;
          case 32:
            input.ReadBool(ref Ready);
            break;
          case 40:
            input.ReadBool(ref Pause);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Channel != 0) {
        output.WriteInt32(1, Channel);
      }
      if ((int)Status != 0) {
        output.WriteEnum(2, (int)Status, Status);
      }
      if (Played) {
        output.WriteBool(3, Played);
      }
      if (Ready) {
        output.WriteBool(4, Ready);
      }
      if (Pause) {
        output.WriteBool(5, Pause);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: Channel 2, Status Playing (3) and Ready true give 2 + 2 + 2 = 6 bytes. An instance
    /// with every field at its default gives 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Channel != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, Channel);
      }
      if ((int)Status != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int)Status);
      }
      if (Played) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, Played);
      }
      if (Ready) {
        size += pb::CodedOutputStream.ComputeBoolSize(4, Ready);
      }
      if (Pause) {
        size += pb::CodedOutputStream.ComputeBoolSize(5, Pause);
      }
      return size;
    }
  }
  #endregion
  
}

#endregion Designer generated code
