/*
 * Defines a flat protocol buffer message of gamepad, mouse and camera values plus a selection
 * number and three flags. It has no nested message fields. MergeFrom fills the fields by tag, and
 * WriteTo and CalcSerializedSize emit each field that is not at its default. The Types enums name
 * index positions for pad keys and mouse buttons.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  public sealed class UpdateFrameData : pb::Message {
    /// <summary>
    /// Sent as one int32 varint at tag 8. A negative value costs 11 bytes on the wire.
    /// </summary>
    public int PadData;
    public float PadLeftAxisX;
    public float PadLeftAxisY;
    public float PadRightAxisX;
    public float PadRightAxisY;
    public int MouseButtonData;
    public float MouseMoveX;
    public float MouseMoveY;
    public float MousePosX;
    public float MousePosY;
    public int MouseWheel;
    public bool CameraTouch;
    public float CameraMoveX;
    public float CameraMoveY;
    public int SelectNo;
    public bool DebugShowStatus;
    public bool AutoAnswer;
    public bool TimeUp;
    private static readonly UpdateFrameData defaultInstance = new UpdateFrameData();
    public static class Types {
      /// <summary>
      /// Indices run 0 to 24. SpPadKeyidxMax (25) equals the number of keys before it, so it can
      /// size an array or bound a loop.
      /// </summary>
      public enum SpPadKeyIndex {
        SpPadKeyidxUp = 0,
        SpPadKeyidxDown = 1,
        SpPadKeyidxLeft = 2,
        SpPadKeyidxRight = 3,
        SpPadKeyidxButton1 = 4,
        SpPadKeyidxButton2 = 5,
        SpPadKeyidxButton3 = 6,
        SpPadKeyidxButton4 = 7,
        SpPadKeyidxButtonL = 8,
        SpPadKeyidxButtonR = 9,
        SpPadKeyidxTriggerL = 10,
        SpPadKeyidxTriggerR = 11,
        SpPadKeyidxStickLUp = 12,
        SpPadKeyidxStickLDown = 13,
        SpPadKeyidxStickLLeft = 14,
        SpPadKeyidxStickLRight = 15,
        SpPadKeyidxStickRUp = 16,
        SpPadKeyidxStickRDown = 17,
        SpPadKeyidxStickRLeft = 18,
        SpPadKeyidxStickRRight = 19,
        SpPadKeyidxStickLClick = 20,
        SpPadKeyidxStickRClick = 21,
        SpPadKeyidxStart = 22,
        SpPadKeyidxSelect = 23,
        SpPadKeyidxExtra1 = 24,
        SpPadKeyidxMax = 25,
      }
  
      /// <summary>
      /// Indices run 0 to 4, and SpMouseButtonIndexMax (5) equals the number of buttons before it.
      /// </summary>
      public enum SpMouseButtonIndex {
        SpMouseButtonIndexLeft = 0,
        SpMouseButtonIndexRight = 1,
        SpMouseButtonIndexMid = 2,
        SpMouseButtonIndexAlt1 = 3,
        SpMouseButtonIndexAlt2 = 4,
        SpMouseButtonIndexMax = 5,
      }
  
    }
    public UpdateFrameData() { }
    public static UpdateFrameData CreateInstance() {
      UpdateFrameData result = new UpdateFrameData();
      result.Finish();
      return result;
    }
    public static UpdateFrameData CreateEmpty() {
      return new UpdateFrameData();
    }
    public static UpdateFrameData DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }
    public override void Finish() {
    }

    public static UpdateFrameData ParseFrom(byte[] data) {
      UpdateFrameData result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static UpdateFrameData ParseFrom(global::System.IO.Stream input) {
      UpdateFrameData result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static UpdateFrameData ParseFrom(pb::CodedInputStream input) {
      UpdateFrameData result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Floats use wire type 5, so the stick axis tags run 21, 29, 37 and 45 (fields 2 to 5), and
    /// mouse motion and position run 61 to 85 (fields 7 to 10). Ints and bools are varints. The
    /// switch matches on value, so SelectNo's case (field 17, tag 136) sitting before
    /// DebugShowStatus's case (field 15, tag 120) has no effect.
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
            input.ReadInt32(ref PadData);
            break;
          case 21:
            input.ReadFloat(ref PadLeftAxisX);
            break;
          case 29:
            input.ReadFloat(ref PadLeftAxisY);
            break;
          case 37:
            input.ReadFloat(ref PadRightAxisX);
            break;
          case 45:
            input.ReadFloat(ref PadRightAxisY);
            break;
          case 48:
            input.ReadInt32(ref MouseButtonData);
            break;
          case 61:
            input.ReadFloat(ref MouseMoveX);
            break;
          case 69:
            input.ReadFloat(ref MouseMoveY);
            break;
          case 77:
            input.ReadFloat(ref MousePosX);
            break;
          case 85:
            input.ReadFloat(ref MousePosY);
            break;
          case 88:
            input.ReadInt32(ref MouseWheel);
            break;
          case 96:
            input.ReadBool(ref CameraTouch);
            break;
          case 109:
            input.ReadFloat(ref CameraMoveX);
            break;
          case 117:
            input.ReadFloat(ref CameraMoveY);
            break;
          // 136 is above 127, so this tag takes two varint bytes on the wire. The same holds for
          // fields 18 and 19, while field 15's tag 120 fits in one byte.
          case 136:
            input.ReadInt32(ref SelectNo);
            break;
          case 120:
            input.ReadBool(ref DebugShowStatus);
            break;
          case 144:
            input.ReadBool(ref AutoAnswer);
            break;
          case 152:
            input.ReadBool(ref TimeUp);
            break;
        }
      }
    }

    /// <summary>
    /// Writes SelectNo (field 17) before DebugShowStatus (field 15). MergeFrom here dispatches by
    /// tag, so this order affects only the byte layout, not what is read back.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (PadData != 0) {
        output.WriteInt32(1, PadData);
      }
      if (PadLeftAxisX != 0f) {
        output.WriteFloat(2, PadLeftAxisX);
      }
      if (PadLeftAxisY != 0f) {
        output.WriteFloat(3, PadLeftAxisY);
      }
      if (PadRightAxisX != 0f) {
        output.WriteFloat(4, PadRightAxisX);
      }
      if (PadRightAxisY != 0f) {
        output.WriteFloat(5, PadRightAxisY);
      }
      if (MouseButtonData != 0) {
        output.WriteInt32(6, MouseButtonData);
      }
      if (MouseMoveX != 0f) {
        output.WriteFloat(7, MouseMoveX);
      }
      if (MouseMoveY != 0f) {
        output.WriteFloat(8, MouseMoveY);
      }
      if (MousePosX != 0f) {
        output.WriteFloat(9, MousePosX);
      }
      if (MousePosY != 0f) {
        output.WriteFloat(10, MousePosY);
      }
      if (MouseWheel != 0) {
        output.WriteInt32(11, MouseWheel);
      }
      if (CameraTouch) {
        output.WriteBool(12, CameraTouch);
      }
      if (CameraMoveX != 0f) {
        output.WriteFloat(13, CameraMoveX);
      }
      if (CameraMoveY != 0f) {
        output.WriteFloat(14, CameraMoveY);
      }
      if (SelectNo != 0) {
        output.WriteInt32(17, SelectNo);
      }
      if (DebugShowStatus) {
        output.WriteBool(15, DebugShowStatus);
      }
      if (AutoAnswer) {
        output.WriteBool(18, AutoAnswer);
      }
      if (TimeUp) {
        output.WriteBool(19, TimeUp);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: PadData 5, MousePosX 100.0 and TimeUp true give 2 + 5 + 3 = 10 bytes. TimeUp costs
    /// 3 bytes rather than 2 because field 19 needs a two-byte tag.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (PadData != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, PadData);
      }
      if (PadLeftAxisX != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(2, PadLeftAxisX);
      }
      if (PadLeftAxisY != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(3, PadLeftAxisY);
      }
      if (PadRightAxisX != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(4, PadRightAxisX);
      }
      if (PadRightAxisY != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(5, PadRightAxisY);
      }
      if (MouseButtonData != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(6, MouseButtonData);
      }
      if (MouseMoveX != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(7, MouseMoveX);
      }
      if (MouseMoveY != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(8, MouseMoveY);
      }
      if (MousePosX != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(9, MousePosX);
      }
      if (MousePosY != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(10, MousePosY);
      }
      if (MouseWheel != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(11, MouseWheel);
      }
      if (CameraTouch) {
        size += pb::CodedOutputStream.ComputeBoolSize(12, CameraTouch);
      }
      if (CameraMoveX != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(13, CameraMoveX);
      }
      if (CameraMoveY != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(14, CameraMoveY);
      }
      if (SelectNo != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(17, SelectNo);
      }
      if (DebugShowStatus) {
        size += pb::CodedOutputStream.ComputeBoolSize(15, DebugShowStatus);
      }
      if (AutoAnswer) {
        size += pb::CodedOutputStream.ComputeBoolSize(18, AutoAnswer);
      }
      if (TimeUp) {
        size += pb::CodedOutputStream.ComputeBoolSize(19, TimeUp);
      }
      return size;
    }
  }
  #endregion
  
}

#endregion Designer generated code
