/*
 * Describes a request to play audio as a protocol buffer message that pairs a Type, Se or Voice,
 * with a Name string. MergeFrom reads tag 8 into Type and tag 18, field 2 length-delimited, into
 * Name, skipping unknown fields. WriteTo and CalcSerializedSize drop Type when it is Se and Name
 * when it is empty, so a default request serializes to zero bytes. It has no IsActive or IsMain
 * properties.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

  public sealed class PlayAudioRequest : pb::Message {
    public PlayAudioRequest.Types.Type Type;
    /// <summary>
    /// Starts as the empty string, so an unset name is not null after construction and is not
    /// written.
    /// </summary>
    public string Name = "";

    public PlayAudioRequest() {
    }
    private static readonly PlayAudioRequest defaultInstance = new PlayAudioRequest();
    /// <summary>
    /// Constructor
    /// </summary>
    public static PlayAudioRequest CreateInstance() {
      var result = new PlayAudioRequest();
      result.Finish();
      return result;
    }

    /// <summary>
    /// Create empty GeneratedMessage
    /// </summary>
    public static PlayAudioRequest CreateEmpty() {
      return new PlayAudioRequest();
    }

    /// <summary>
    /// Default instance for initialization or null comparison
    /// </summary>
    public static PlayAudioRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #region Parse From Methods
    public static PlayAudioRequest ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static PlayAudioRequest ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static PlayAudioRequest ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    #endregion

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Type);
            break;
          }
          case 18: {
            // Replaces the whole Name, so if field 2 appears twice the later value wins.
            input.ReadString(ref Name);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      // Se is the zero value, so only Voice is written, as tag 8 followed by 1.
      if (Type != Types.Type.Se) {
        output.WriteEnum(1, (int) Type, (object) Type);
      }
      if (Name != "") {
        output.WriteString(2, Name);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Type != Types.Type.Se) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Type);
      }
      if (Name != "") {
        // Costs a tag byte, a length varint and the UTF-8 bytes, so "abc" costs 1 + 1 + 3 = 5
        // bytes.
        size += pb::CodedOutputStream.ComputeStringSize(2, Name);
      }
      return size;
    }

    #region Nested types
    public static class Types {
      public enum Type {
        Se = 0,
        Voice = 1,
      }
      
    }
    #endregion
    
  }
}

#endregion Designer generated code
