/*
 * Declares a message with no fields; its only content is the GameFlashParameterStatus bit set in
 * Types. It offers the same create, parse and write entry points as the other messages. MergeFrom
 * reads and discards every field, WriteTo emits nothing, and the size is always zero.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  public sealed class GameFlashStruct : pb::Message {
    private static readonly GameFlashStruct defaultInstance = new GameFlashStruct();
    public static class Types {
      /// <summary>
      /// Each member except None is a distinct power of two, so values combine with bitwise OR and
      /// are tested with AND; for example, Pos | Uv = 2 | 4 = 6. TransMulti is listed out of
      /// numeric order at 262144 (bit 18), but it shares no bit with any other member. The enum has
      /// no Flags attribute, so ToString on a combined value such as 6 gives the number rather than
      /// member names.
      /// </summary>
      public enum GameFlashParameterStatus {
        GameFlashParameterStatusNone = 0,
        GameFlashParameterStatusTexture = 1,
        GameFlashParameterStatusPos = 2,
        GameFlashParameterStatusUv = 4,
        GameFlashParameterStatusScale = 8,
        GameFlashParameterStatusColor = 16,
        GameFlashParameterStatusRotate = 32,
        GameFlashParameterStatusReversU = 64,
        GameFlashParameterStatusReversV = 128,
        GameFlashParameterStatusScrollUv = 256,
        GameFlashParameterStatusOffsetDisable = 512,
        GameFlashParameterStatusTransAdd = 1024,
        GameFlashParameterStatusTransSub = 2048,
        GameFlashParameterStatusTransMulti = 262144,
        GameFlashParameterStatusMaskBase = 4096,
        GameFlashParameterStatusMaskTexture = 8192,
        GameFlashParameterStatusAlphaEnable = 16384,
        GameFlashParameterStatusGrayScale = 32768,
        GameFlashParameterStatusAlphaClear = 65536,
        GameFlashParameterStatusTextureFilterNearest = 131072,
        GameFlashParameterStatusRenderTarget = 524288,
        GameFlashParameterStatusRenderTargetObject = 1048576,
        GameFlashParameterStatus3D = 2097152,
      }
  
    }
    public GameFlashStruct() { }
    public static GameFlashStruct CreateInstance() {
      GameFlashStruct result = new GameFlashStruct();
      result.Finish();
      return result;
    }
    public static GameFlashStruct CreateEmpty() {
      return new GameFlashStruct();
    }
    public static GameFlashStruct DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }
    public override void Finish() {
    }

    public static GameFlashStruct ParseFrom(byte[] data) {
      GameFlashStruct result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static GameFlashStruct ParseFrom(global::System.IO.Stream input) {
      GameFlashStruct result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static GameFlashStruct ParseFrom(pb::CodedInputStream input) {
      GameFlashStruct result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// With no known fields, every tag other than zero or an end-group tag is skipped. Any input
    /// made of valid fields therefore parses to an empty message.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }
        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }
        input.SkipField();
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      // No field is ever written, so the encoded form is zero bytes long.
      return 0;
    }
  }
  #endregion
  
}

#endregion Designer generated code
