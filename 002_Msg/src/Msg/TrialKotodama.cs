/*
 * Defines the protocol-buffer messages for a trial kotodama screen and for a debug scene-jump
 * request. TrialKotodama holds a state Mode, a repeated list of UnicodeString entries, selection
 * indices, a flash label, an image count and three nested messages. It reports IsActive and IsMain
 * from Mode. DebugSceneJumpRequest holds a jump mode, chapter and scene numbers, two progress enum
 * values and several bool switches. Both messages read tagged fields in MergeFrom and write them
 * in WriteTo in field-number order. Each SerializedSize mirrors WriteTo's skip conditions exactly.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  /// <summary>
  /// Implements both IInputProto and IStateMachineProto. The list and the three nested messages are
  /// created at construction, so a new instance already has non-null values for them.
  /// </summary>
  public sealed class TrialKotodama : pb::Message, IInputProto, IStateMachineProto {
    #region Fields
    public global::Msg.TrialKotodama.Types.Mode Mode;
    public int KotodamaSelect;
    public int SceneSelect;
    public global::Msg.TrialKotodama.Types.FlashLabel FlashLabel;
    public int ImageMax;
    /// <summary>
    /// Repeated field 2. Every element is serialized as its own field-2 entry, and
    /// CalcSerializedSize sums one message size per element.
    /// </summary>
    public scg::List<global::Msg.UnicodeString> Kotodama = new scg::List<global::Msg.UnicodeString>();
    /// <summary>
    /// Because these nested messages start non-null, WriteTo always emits fields 6, 7 and 8, even
    /// when they are empty. An empty nested message still costs two bytes: one tag byte and one
    /// zero length byte.
    /// </summary>
    public global::Msg.TrialBullet TrialBullet = new global::Msg.TrialBullet();
    public global::Msg.UnicodeString Name = new global::Msg.UnicodeString();
    public global::Msg.UnicodeString Desc = new global::Msg.UnicodeString();
    #endregion

    #region Constructors
    public TrialKotodama() { }
    #endregion

    #region Object methods
    public static TrialKotodama CreateInstance() {
      var obj = new TrialKotodama();
      obj.Finish();
      return obj;
    }

    public static TrialKotodama CreateEmpty() {
      return new TrialKotodama();
    }

    public static TrialKotodama DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #endregion

    #region Messages functions
    public static TrialKotodama ParseFrom(byte[] data) {
      var obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }
    public static TrialKotodama ParseFrom(global::System.IO.Stream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    public static TrialKotodama ParseFrom(pb::CodedInputStream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    /// <summary>
    /// Tags 18, 50, 58 and 66 carry wire type 2 (length-delimited) for fields 2, 6, 7 and 8, for
    /// example 2&lt;&lt;3|2 = 18. Tags 8, 24, 32, 40 and 72 are varints for fields 1, 3, 4, 5 and
    /// 9. The switch order follows field number, not the declaration order of the fields above.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadEnum<global::Msg.TrialKotodama.Types.Mode>(ref Mode);
            break;
          case 18:
            // The field is public and could have been set to null. The list is recreated so that
            // the read below has somewhere to put elements.
            if (Kotodama == null) {
              Kotodama = new scg::List<global::Msg.UnicodeString>();
            }
            // The existing list is passed to the reader rather than replaced, and each element is
            // built through UnicodeString.CreateInstance.
            input.ReadMessageArray<global::Msg.UnicodeString>(tag, Kotodama, global::Msg.UnicodeString.CreateInstance);
            break;
          case 24:
            input.ReadInt32(ref KotodamaSelect);
            break;
          case 32:
            input.ReadInt32(ref SceneSelect);
            break;
          case 40:
            input.ReadEnum<global::Msg.TrialKotodama.Types.FlashLabel>(ref FlashLabel);
            break;
          case 50:
            // Reads into the existing TrialBullet object instead of creating a new one, so
            // repeated field-6 entries are merged into the same instance.
            input.ReadMessage(this.TrialBullet);
            break;
          case 58:
            input.ReadMessage(Name);
            break;
          case 66:
            input.ReadMessage(Desc);
            break;
          case 72:
            input.ReadInt32(ref ImageMax);
            break;
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
        }
      }
    }
    /// <summary>
    /// Writes fields in ascending number order (1 to 9). Scalars are written only when non-zero,
    /// and the list and nested messages whenever they are non-null.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      if (Kotodama != null) {
        output.WriteMessageArray<global::Msg.UnicodeString>(2, Kotodama);
      }
      if (KotodamaSelect != 0) {
        output.WriteInt32(3, KotodamaSelect);
      }
      if (SceneSelect != 0) {
        output.WriteInt32(4, SceneSelect);
      }
      if (FlashLabel != 0) {
        output.WriteEnum(5, (int)FlashLabel, FlashLabel);
      }
      if (this.TrialBullet != null) {
        output.WriteMessage(6, this.TrialBullet);
      }
      if (Name != null) {
        output.WriteMessage(7, Name);
      }
      if (Desc != null) {
        output.WriteMessage(8, Desc);
      }
      if (ImageMax != 0) {
        output.WriteInt32(9, ImageMax);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Must keep the same null and zero checks as WriteTo, field by field, or the computed size
    /// will not match the emitted bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Kotodama != null) {
        // Each element adds its own tag, length prefix and body. Three elements of body size 3
        // each would add 3 × (1 + 1 + 3) = 15 bytes.
        foreach (global::Msg.UnicodeString element in Kotodama) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      if (KotodamaSelect != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, KotodamaSelect);
      }
      if (SceneSelect != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, SceneSelect);
      }
      if (FlashLabel != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(5, (int) FlashLabel);
      }
      if (this.TrialBullet != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, this.TrialBullet);
      }
      if (Name != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(7, Name);
      }
      if (Desc != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(8, Desc);
      }
      if (ImageMax != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(9, ImageMax);
      }
      return size;
    }
    #endregion

    #region IStateMachineProto Members
    /// <summary>
    /// Relies on enum ordering: any Mode above Non (value 1 or more) counts as active. Inserting a
    /// value below Non or renumbering the enum would change this result.
    /// </summary>
    public bool IsActive {
      get { return Mode > global::Msg.TrialKotodama.Types.Mode.Non; }
    }
    #endregion

    /// <summary>
    /// True only in the Select state (3). Every loading, animation and nonstop state gives false.
    /// </summary>
    public bool IsMain {
      get { return Mode == global::Msg.TrialKotodama.Types.Mode.Select; }
    }

    #region Static variables
    private static readonly TrialKotodama defaultInstance = new TrialKotodama();
    #endregion

    #region Nested types
    public static class Types {
      /// <summary>
      /// Max is 30, the count of labels before it, so it marks the end of the range rather than a
      /// playable label.
      /// </summary>
      public enum FlashLabel {
        Stop = 0,
        In = 1,
        Out = 2,
        Open = 3,
        OpenOut = 4,
        Close = 5,
        Change = 6,
        Shot = 7,
        GironGrow = 8,
        GironLWait = 9,
        GironLChange = 10,
        Shrink = 11,
        LIn = 12,
        LOut = 13,
        InShoot = 14,
        OnTop = 15,
        OnBottom = 16,
        OffTop = 17,
        OffBottom = 18,
        L = 19,
        R = 20,
        ChangeUso = 21,
        ShotUso = 22,
        OutUso = 23,
        UsoIn = 24,
        UsoOut = 25,
        UsoShot = 26,
        InKoko = 27,
        ShotKoko = 28,
        OutKoko = 29,
        Max = 30,
      }
      /// <summary>
      /// Wire values for field 1. IsActive depends on Non being the lowest value and 0.
      /// </summary>
      public enum Mode {
        Non = 0,
        SelectLoad = 1,
        SelectLoadWait = 2,
        Select = 3,
        SelectEnd = 4,
        StartLoad = 5,
        StartLoadWait = 6,
        StartLoadEnd = 7,
        StartInit = 8,
        StartWait = 9,
        AnimInit = 10,
        AnimWait = 11,
        NonstopInit = 12,
        BulletIn = 13,
        BulletOut = 14,
        Nonstop = 15,
        NonstopEnd = 16,
        LaunchWait = 17,
        LaunchEnd = 18,
        NonstopL = 19,
        NonstopLEnd = 20,
        NonstopAllEnd = 21,
      }
    }
    #endregion
  }

  /// <summary>
  /// Debug request that names a target chapter and scene, plus switches that alter how the jump
  /// proceeds.
  /// </summary>
  public sealed class DebugSceneJumpRequest : pb::Message {
    #region Fields
    public global::Msg.DebugSceneJumpRequest.Types.Mode Mode;
    public int Chapter;
    public int Scene;
    public global::Msg.Progress.Types.ePROGRESS DebugStartOmakeGame;
    public bool StopPreparation;
    public bool SkipSuccessOpening;
    public bool SkipSuccessInGame;
    public global::Msg.Progress.Types.ePROGRESS DebugStartGallery;
    public bool StopKotodamaSelect;
    public bool GoDraEventDrama;
    #endregion

    #region Constructors
    public DebugSceneJumpRequest() { }
    #endregion

    #region Object methods
    public static DebugSceneJumpRequest CreateInstance() {
      var obj = new DebugSceneJumpRequest();
      obj.Finish();
      return obj;
    }

    public static DebugSceneJumpRequest CreateEmpty() {
      return new DebugSceneJumpRequest();
    }

    public static DebugSceneJumpRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #endregion

    #region Messages functions
    public static DebugSceneJumpRequest ParseFrom(byte[] data) {
      var obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }
    public static DebugSceneJumpRequest ParseFrom(global::System.IO.Stream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    public static DebugSceneJumpRequest ParseFrom(pb::CodedInputStream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    /// <summary>
    /// Tags 8 through 80 step by 8, so each one is a varint for fields 1 through 10 in order. For
    /// example, 80 is 10&lt;&lt;3|0.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadEnum<global::Msg.DebugSceneJumpRequest.Types.Mode>(ref Mode);
            break;
          case 16:
            input.ReadInt32(ref Chapter);
            break;
          case 24:
            input.ReadInt32(ref Scene);
            break;
          case 32:
            // The enum type is nested in Progress.Types. Fields 4 and 8 share it, but they are
            // read and written independently.
            input.ReadEnum<global::Msg.Progress.Types.ePROGRESS>(ref DebugStartOmakeGame);
            break;
          case 40:
            input.ReadBool(ref StopPreparation);
            break;
          case 48:
            input.ReadBool(ref SkipSuccessOpening);
            break;
          case 56:
            input.ReadBool(ref SkipSuccessInGame);
            break;
          case 64:
            input.ReadEnum<global::Msg.Progress.Types.ePROGRESS>(ref DebugStartGallery);
            break;
          case 72:
            input.ReadBool(ref StopKotodamaSelect);
            break;
          case 80:
            input.ReadBool(ref GoDraEventDrama);
            break;
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
        }
      }
    }
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      if (Chapter != 0) {
        output.WriteInt32(2, Chapter);
      }
      if (Scene != 0) {
        output.WriteInt32(3, Scene);
      }
      if (DebugStartOmakeGame != 0) {
        output.WriteEnum(4, (int)DebugStartOmakeGame, DebugStartOmakeGame);
      }
      // Bools are written only when true, so false and absent mean the same thing to a reader.
      // Each true flag costs two bytes: one tag byte and one value byte.
      if (StopPreparation) {
        output.WriteBool(5, StopPreparation);
      }
      if (SkipSuccessOpening) {
        output.WriteBool(6, SkipSuccessOpening);
      }
      if (SkipSuccessInGame) {
        output.WriteBool(7, SkipSuccessInGame);
      }
      if (DebugStartGallery != 0) {
        output.WriteEnum(8, (int)DebugStartGallery, DebugStartGallery);
      }
      if (StopKotodamaSelect) {
        output.WriteBool(9, StopKotodamaSelect);
      }
      if (GoDraEventDrama) {
        output.WriteBool(10, GoDraEventDrama);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// For example, Mode = Load (1), Chapter = 2, Scene = 5 and StopPreparation = true give 2 + 2 +
    /// 2 + 2 = 8 bytes, since each tag and each small value fits in one byte.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Chapter != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, Chapter);
      }
      if (Scene != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, Scene);
      }
      if (DebugStartOmakeGame != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(4, (int) DebugStartOmakeGame);
      }
      if (StopPreparation) {
        size += pb::CodedOutputStream.ComputeBoolSize(5, StopPreparation);
      }
      if (SkipSuccessOpening) {
        size += pb::CodedOutputStream.ComputeBoolSize(6, SkipSuccessOpening);
      }
      if (SkipSuccessInGame) {
        size += pb::CodedOutputStream.ComputeBoolSize(7, SkipSuccessInGame);
      }
      if (DebugStartGallery != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(8, (int) DebugStartGallery);
      }
      if (StopKotodamaSelect) {
        size += pb::CodedOutputStream.ComputeBoolSize(9, StopKotodamaSelect);
      }
      if (GoDraEventDrama) {
        size += pb::CodedOutputStream.ComputeBoolSize(10, GoDraEventDrama);
      }
      return size;
    }
    #endregion

    #region Static variables
    private static readonly DebugSceneJumpRequest defaultInstance = new DebugSceneJumpRequest();
    #endregion

    #region Nested types
    public static class Types {
      /// <summary>
      /// None is 0, so a request left in None writes no field 1.
      /// </summary>
      public enum Mode {
        None = 0,
        Load = 1,
        InProgress = 2,
      }
    }
    #endregion
  }
  #endregion
}

#endregion Designer generated code
