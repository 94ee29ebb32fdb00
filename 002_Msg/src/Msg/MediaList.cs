/*
 * Defines a protocol buffer message that holds a list of media commands and routes them to
 * playback in Process. Each MediaInfo entry carries a channel, a command and a file path. It also
 * carries volume, pitch, pan and fade values and pause, mute and loop flags. ParseFrom builds the
 * list through MergeFrom, which appends one entry per length-delimited field 1 record. Process
 * then walks the list in order and passes each entry to the video or audio manager singleton
 * according to its channel.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  public sealed class MediaList : pb::Message, IMessageProcessor {
    /// <summary>
    /// Entries keep their wire order, and Process dispatches them in that order.
    /// </summary>
    public scg::List<MediaList.Types.MediaInfo> Media = new scg::List<MediaList.Types.MediaInfo>();
    private static readonly MediaList defaultInstance = new MediaList();
    public static class Types {
      /// <summary>
      /// None is 0 and so the default: an entry without a command field reads back as None.
      /// </summary>
      public enum MediaItemCommand {
        MediaItemCommandNone = 0,
        MediaItemCommandPreload = 1,
        MediaItemCommandPlay = 2,
        MediaItemCommandStop = 3,
        MediaItemCommandUpdate = 4,
      }
  
      #region Nested types
      public sealed class MediaInfo : pb::Message {
        public int Channel;
        public MediaList.Types.MediaItemCommand Command;
        public float Volume;
        public float Pitch;
        public float Panpot2d;
        public bool Pause;
        public bool Mute;
        public bool Loop;
        public float Fade;
        public string FilePath = "";
        private static readonly MediaInfo defaultInstance = new MediaInfo();
  
        public MediaInfo() { }
        public static MediaInfo CreateInstance() {
          MediaInfo result = new MediaInfo();
          result.Finish();
          return result;
        }
        public static MediaInfo CreateEmpty() {
          return new MediaInfo();
        }
        public static MediaInfo DefaultInstance {
          get { return defaultInstance; }
        }
  
        public override void Init() {
        }
        public override void Finish() {
        }

        public static MediaInfo ParseFrom(byte[] data) {
          MediaInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static MediaInfo ParseFrom(global::System.IO.Stream input) {
          MediaInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static MediaInfo ParseFrom(pb::CodedInputStream input) {
          MediaInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// A tag is the field number &lt;&lt; 3 plus the wire type. Float fields use wire type 5
        /// (fixed 32-bit), so Volume is 4 &lt;&lt; 3 | 5 = 37 and Fade is 10 &lt;&lt; 3 | 5 = 85.
        /// Pause, Mute and Loop are varints at 56, 64 and 72. A float field sent with another wire
        /// type matches no case and is skipped.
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
              case 18:
                input.ReadString(ref FilePath);
                break;
              case 24:
                input.ReadEnum<MediaList.Types.MediaItemCommand>(ref Command);
                break;
              case 37:
                input.ReadFloat(ref Volume);
                break;
              case 45:
                input.ReadFloat(ref Pitch);
                break;
              case 53:
                input.ReadFloat(ref Panpot2d);
                break;
              case 56:
                input.ReadBool(ref Pause);
                break;
              case 64:
                input.ReadBool(ref Mute);
                break;
              case 72:
                input.ReadBool(ref Loop);
                break;
              case 85:
                input.ReadFloat(ref Fade);
                break;
            }
          }
        }

        /// <summary>
        /// Fields equal to 0, false or empty are not written. A Volume of 0 or Command None is
        /// therefore identical on the wire to an absent field and reads back as that default in a
        /// fresh instance. MergeFrom into an existing instance keeps the earlier value instead.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Channel != 0) {
            output.WriteInt32(1, Channel);
          }
          if (FilePath != "") {
            output.WriteString(2, FilePath);
          }
          if ((int)Command != 0) {
            output.WriteEnum(3, (int)Command, Command);
          }
          if (Volume != 0f) {
            output.WriteFloat(4, Volume);
          }
          if (Pitch != 0f) {
            output.WriteFloat(5, Pitch);
          }
          if (Panpot2d != 0f) {
            output.WriteFloat(6, Panpot2d);
          }
          if (Pause) {
            output.WriteBool(7, Pause);
          }
          if (Mute) {
            output.WriteBool(8, Mute);
          }
          if (Loop) {
            output.WriteBool(9, Loop);
          }
          if (Fade != 0f) {
            output.WriteFloat(10, Fade);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// Each float costs 5 bytes (tag plus four data bytes) and each true flag costs 2. Example:
        /// Channel 3, Command Play and Volume 1.0 give 2 + 2 + 5 = 9 bytes. A negative Channel is
        /// encoded as a 10-byte varint, so it costs 11 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Channel != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, Channel);
          }
          if (FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(2, FilePath);
          }
          if ((int)Command != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(3, (int)Command);
          }
          if (Volume != 0f) {
            size += pb::CodedOutputStream.ComputeFloatSize(4, Volume);
          }
          if (Pitch != 0f) {
            size += pb::CodedOutputStream.ComputeFloatSize(5, Pitch);
          }
          if (Panpot2d != 0f) {
            size += pb::CodedOutputStream.ComputeFloatSize(6, Panpot2d);
          }
          if (Pause) {
            size += pb::CodedOutputStream.ComputeBoolSize(7, Pause);
          }
          if (Mute) {
            size += pb::CodedOutputStream.ComputeBoolSize(8, Mute);
          }
          if (Loop) {
            size += pb::CodedOutputStream.ComputeBoolSize(9, Loop);
          }
          if (Fade != 0f) {
            size += pb::CodedOutputStream.ComputeFloatSize(10, Fade);
          }
          return size;
        }
      }
      #endregion
      
    }
    public MediaList() { }
    public static MediaList CreateInstance() {
      MediaList result = new MediaList();
      result.Finish();
      return result;
    }
    public static MediaList CreateEmpty() {
      return new MediaList();
    }
    public static MediaList DefaultInstance {
      get { return defaultInstance; }
    }
    /// <summary>
    /// Media must be non-null here. An entry whose Channel is 43 goes to the VideoManager
    /// singleton, and every other entry goes to the AudioManager singleton, one call per entry. An
    /// empty list makes no calls.
    /// </summary>
    public void Process() {
      for (int i = 0; i < Media.Count; i++)
      {
          if (Media[i].Channel == 43)
          {
              SerializedMonoSingleton<VideoManager>.Instance.ResvMessage(Media[i]);
          }
          else
          {
              SerializedMonoSingleton<AudioManager>.Instance.ResvMessage(Media[i]);
          }
      }
    }

    public override void Init() {
    }
    public override void Finish() {
    }

    public static MediaList ParseFrom(byte[] data) {
      MediaList result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static MediaList ParseFrom(global::System.IO.Stream input) {
      MediaList result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static MediaList ParseFrom(pb::CodedInputStream input) {
      MediaList result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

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
          case 10:
            // Recreated if a caller set the public list to null. Existing entries are kept and new
            // ones appended, so merging two inputs into one instance concatenates them.
            if (Media == null) {
              Media = new scg::List<MediaList.Types.MediaInfo>();
            }
            input.ReadMessageArray<MediaList.Types.MediaInfo>(tag, Media, MediaList.Types.MediaInfo.CreateInstance);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Media != null) {
        output.WriteMessageArray<MediaList.Types.MediaInfo>(1, Media);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Sums ComputeMessageSize for each entry, which adds the tag and length prefix to that entry's
    /// own encoded size.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Media != null) {
        foreach (MediaList.Types.MediaInfo element in Media) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      return size;
    }
  }
  #endregion
  
}

#endregion Designer generated code
