/*
 * Declares five protocol buffer messages. SuccessResultUi, SuccessResultEventUi and
 * SuccessScriptChoice each hold a Mode enum as field 1, and SuccessScriptChoice adds an int
 * SelectedChoice as field 2. SuccessScriptCommandFilterRequest holds a Kind enum as field 1. Every
 * type is built by ParseFrom, which calls CreateInstance and then MergeFrom, and is written by
 * WriteTo, which skips each field still at its zero value. SerializedSize adds up the same fields
 * in the same way. SuccessScriptCommandFilterRequest also implements IMessageProcessor, and its
 * Process call hands the message to FilterManager through SerializedMonoSingleton.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Msg {

  #region Messages
  public sealed partial class SuccessResultUi : pb::Message {
    /// <summary>
    /// A single shared instance exposed by DefaultInstance. ParseFrom never returns it and always
    /// builds a new object.
    /// </summary>
    private static readonly SuccessResultUi defaultInstance = new SuccessResultUi();
    public SuccessResultUi() {
    }
    /// <summary>
    /// Calls the empty Finish before returning, so the object starts in the same state as one from
    /// CreateEmpty, with Mode at None.
    /// </summary>
    public static SuccessResultUi CreateInstance() {
      var definition = new SuccessResultUi();
      definition.Finish();
      return definition;
    }

    public static SuccessResultUi CreateEmpty() {
      return new SuccessResultUi();
    }

    public static SuccessResultUi DefaultInstance {
      get { return defaultInstance; }
    }
    /// <summary>
    /// Starts at None (0). MergeFrom, WriteTo and CalcSerializedSize access it directly.
    /// </summary>
    public global::Msg.SuccessResultUi.Types.Mode Mode;

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessResultUi ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static SuccessResultUi ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static SuccessResultUi ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Decodes only tag 8 (field 1, varint) into Mode. Tag 0 throws, an end-group tag returns
    /// early, and every other tag is skipped. A later occurrence of field 1 overwrites an earlier
    /// one, and input without field 1 leaves Mode unchanged.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref Mode);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Leaves Mode out when it is None, and the receiver reads an absent field back as None anyway.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessResultUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Kept in step with WriteTo. For Mode = SkillFadeIn (21), tag byte 8 plus a one-byte varint
    /// gives 2. Every member is below 128, so any mode other than None costs exactly 2 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessResultUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// These numbers go on the wire. Keep None at 0 and do not renumber members, or payloads that
      /// were already written will decode to different modes.
      /// </summary>
      public enum Mode {
        None = 0,
        Load = 1,
        FadeIn = 2,
        Open = 3,
        Select = 4,
        Exit = 5,
        DecideInit = 6,
        Decide = 7,
        DecideSelect = 8,
        DecideClose = 9,
        DeleteInit = 10,
        DeleteOpen = 11,
        DeleteSelect = 12,
        DeleteDecide = 13,
        DeleteDecideSelect = 14,
        DeleteDecideClose = 15,
        DeleteDecide2 = 16,
        DeleteDecideSelect2 = 17,
        DeleteDecideClose2 = 18,
        SkillFadeOut = 19,
        Skill = 20,
        SkillFadeIn = 21,
      }
    }
    #endregion
    
  }

  public sealed partial class SuccessResultEventUi : pb::Message {
    private static readonly SuccessResultEventUi defaultInstance = new SuccessResultEventUi();
    public SuccessResultEventUi() {
    }
    public static SuccessResultEventUi CreateInstance() {
      var definition = new SuccessResultEventUi();
      definition.Finish();
      return definition;
    }

    public static SuccessResultEventUi CreateEmpty() {
      return new SuccessResultEventUi();
    }

    public static SuccessResultEventUi DefaultInstance {
      get { return defaultInstance; }
    }
    /// <summary>
    /// Mode is stored the same way as in SuccessResultUi: one field under tag 8, written only when
    /// it is not None.
    /// </summary>
    public global::Msg.SuccessResultEventUi.Types.Mode Mode;

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessResultEventUi ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static SuccessResultEventUi ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static SuccessResultEventUi ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Uses the same decode loop: tag 8 sets Mode, tag 0 throws, an end-group tag returns, and
    /// anything else is skipped.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref Mode);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes nothing for None, so an object fresh from CreateInstance serializes to an empty
    /// payload.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessResultEventUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: Mode = WaitUnlockKisekae (11) costs 2 bytes, the tag plus one varint byte, while
    /// None costs 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessResultEventUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// None has to stay 0, because WriteTo and CalcSerializedSize treat it as the omitted
      /// default.
      /// </summary>
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        RunScript = 2,
        WaitScript = 3,
        StartSave = 4,
        WaitSave = 5,
        RetrySave = 6,
        WaitRetySave = 7,
        FinishSave = 8,
        StartUnlockKisekae = 9,
        UpdateUnlockKisekae = 10,
        WaitUnlockKisekae = 11,
      }
    }
    #endregion
    
  }

  public sealed partial class SuccessScriptChoice : pb::Message {
    private static readonly SuccessScriptChoice defaultInstance = new SuccessScriptChoice();
    public SuccessScriptChoice() {
    }
    public static SuccessScriptChoice CreateInstance() {
      var definition = new SuccessScriptChoice();
      definition.Finish();
      return definition;
    }

    public static SuccessScriptChoice CreateEmpty() {
      return new SuccessScriptChoice();
    }

    public static SuccessScriptChoice DefaultInstance {
      get { return defaultInstance; }
    }
    public global::Msg.SuccessScriptChoice.Types.Mode Mode;

    /// <summary>
    /// Field 2, decoded from tag 16, which is (2 &lt;&lt; 3) | varint. Its default 0 is never
    /// written, so a choice of 0 and no choice look the same on the wire.
    /// </summary>
    public int SelectedChoice;
    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessScriptChoice ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static SuccessScriptChoice ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static SuccessScriptChoice ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Handles two tags, 8 into Mode and 16 into SelectedChoice, in whatever order they arrive.
    /// Each repeat overwrites the earlier value, and a field missing from the input keeps its prior
    /// value.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref Mode);
            break;
          }
          case 16: {
            input.ReadInt32(ref SelectedChoice);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes Mode before SelectedChoice, in field-number order, and skips each one at its zero
    /// value. Mode None together with SelectedChoice 0 gives an empty payload.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessScriptChoice.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (SelectedChoice != 0) {
        output.WriteInt32(2, SelectedChoice);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Adds up both fields. Example: Mode = ChoiceWait (3) and SelectedChoice = 300 give 2 bytes
    /// for field 1, plus 1 tag byte and 2 varint bytes for 300, for 5 in total. A negative
    /// SelectedChoice is sign-extended to a 10-byte varint, so -1 costs 11 bytes for field 2.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessScriptChoice.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (SelectedChoice != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, SelectedChoice);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// None is the zero member and the omitted default. The other members are single-byte wire
      /// values.
      /// </summary>
      public enum Mode {
        None = 0,
        Ready = 1,
        ChoiceStart = 2,
        ChoiceWait = 3,
        ChoiceEnd = 4,
      }
    }
    #endregion
    
  }

  public sealed partial class SuccessScriptCommandFilterRequest : pb::Message, IMessageProcessor {
    /// <summary>
    /// Carries one Kind enum as field 1 and is the only message in this file that implements
    /// IMessageProcessor.
    /// </summary>
    private static readonly SuccessScriptCommandFilterRequest defaultInstance = new SuccessScriptCommandFilterRequest();
    public SuccessScriptCommandFilterRequest() {
    }
    public static SuccessScriptCommandFilterRequest CreateInstance() {
      var definition = new SuccessScriptCommandFilterRequest();
      definition.Finish();
      return definition;
    }

    public static SuccessScriptCommandFilterRequest CreateEmpty() {
      return new SuccessScriptCommandFilterRequest();
    }

    public static SuccessScriptCommandFilterRequest DefaultInstance {
      get { return defaultInstance; }
    }
    public global::Msg.SuccessScriptCommandFilterRequest.Types.Kind Kind;

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessScriptCommandFilterRequest ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static SuccessScriptCommandFilterRequest ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static SuccessScriptCommandFilterRequest ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Reads tag 8 into Kind and treats all other tags the same way the messages above do.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref Kind);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Kind None (0) is left out, so an empty payload decodes to Kind None.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Kind != global::Msg.SuccessScriptCommandFilterRequest.Types.Kind.None) {
        output.WriteEnum(1, (int) Kind, Kind);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// WaveLine (1) and SandStorm (2) each add 2 bytes: tag 8 and a one-byte value. None adds
    /// nothing.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Kind != global::Msg.SuccessScriptCommandFilterRequest.Types.Kind.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Kind);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      public enum Kind {
        None = 0,
        WaveLine = 1,
        SandStorm = 2,
      }
    }
    #endregion
    
    /// <summary>
    /// Passes this same object, not a copy, to ResvMessage on the instance from
    /// SerializedMonoSingleton&lt;FilterManager&gt;. The receiver sees whatever Kind the caller or
    /// MergeFrom left in the field.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<FilterManager>.Instance.ResvMessage(this);
    }

  }

  #endregion
  
}

#endregion Designer generated code
