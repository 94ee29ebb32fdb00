/*
 * Defines ten protocol buffer message classes, each holding a step value named Mode as an enum.
 * SuccessInGameProgressUi also carries an IsOneWay flag and a DrsVector2 position, and
 * SuccessInGameCardProgressUi carries a position. Every class follows the same path: a static
 * ParseFrom gets an instance from CreateInstance and passes the input to MergeFrom, which reads
 * tags in a loop and assigns the matching public field. WriteTo and CalcSerializedSize walk the
 * same fields in field-number order and skip any field that still holds its default. A field
 * number changed in one of these three methods but not the others makes data read back into the
 * wrong field, or makes the reported size differ from the bytes written. Classes share no state
 * with each other; each has only its own static DefaultInstance.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  /// <summary>
  /// Wire layout: field 1 Mode as a varint enum, field 2 IsOneWay as a varint bool, field 3
  /// PlayerPos as a length-delimited nested message. The fields are public and have no has-flags,
  /// so a field equal to its default looks the same as one never set, and neither is written.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameProgressUi : pb::Message {
    /// <summary>
    /// The enum sits inside Types because the class also has a field called Mode, and C# does not
    /// let a nested type and a field share a name; code names the type as Types.Mode.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// These numbers are what goes on the wire. None = 0 is the field default, which WriteTo
        /// never writes, so a reader that finds no field 1 sees None. Renumbering a value changes
        /// the meaning of data already encoded with the old numbers.
        /// </summary>
        public enum Mode {
          None = 0,
          Process = 1,
          WaitDecide = 2,
          Done = 3,
          CourseView = 4,
        }
        
    }
    #region Constructors
    /// <summary>
    /// Leaves Mode at None and IsOneWay false; PlayerPos gets a new DrsVector2 from its field
    /// initializer.
    /// </summary>
    public SuccessInGameProgressUi()  {
    }


    /// <summary>
    /// Runs the Finish hook after construction; every ParseFrom overload goes through here, so
    /// Finish has run before any input is merged.
    /// </summary>
    public static SuccessInGameProgressUi CreateInstance() {
      SuccessInGameProgressUi element = new SuccessInGameProgressUi();
      element.Finish();
      return element;
    }

    /// <summary>
    /// Returns a new object without calling Finish, unlike CreateInstance.
    /// </summary>
    public static SuccessInGameProgressUi CreateEmpty() {
      return new SuccessInGameProgressUi();
    }

    /// <summary>
    /// One object shared by every caller of DefaultInstance. Its fields are public and writable, so
    /// assigning to them changes what all other users of DefaultInstance see.
    /// </summary>
    private static readonly SuccessInGameProgressUi defaultInstance = new SuccessInGameProgressUi();
    public static SuccessInGameProgressUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    /// <summary>
    /// Overrides of the pb::Message hooks; both bodies are empty in this class.
    /// </summary>
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    /// <summary>
    /// The byte[] MergeFrom overload is not declared here, so it comes from pb::Message. If parsing
    /// throws, the exception leaves this method and no half-filled object is returned.
    /// </summary>
    public static SuccessInGameProgressUi ParseFrom(byte[] data) {
      SuccessInGameProgressUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    /// <summary>
    /// Same flow as the byte-array overload, but it reads from a Stream through the inherited
    /// Stream overload of MergeFrom.
    /// </summary>
    public static SuccessInGameProgressUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameProgressUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    /// <summary>
    /// Calls the MergeFrom declared below directly on a caller's CodedInputStream.
    /// </summary>
    public static SuccessInGameProgressUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameProgressUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Loops until ReadTag returns false and assigns each known field in place. On an object that
    /// already holds values this merges: fields present in the input overwrite, absent ones keep
    /// their values, and a field that appears twice keeps its last value. A tag is the field number
    /// times 8 plus the wire type, so 8 is field 1 varint, 16 is field 2 varint, and 26 is field 3
    /// length-delimited (3*8+2). Empty input assigns nothing.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          case 0: {
            // Field numbers start at 1, so a tag of 0 is never valid and is rejected with an
            // exception.
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          // In C# the place of default in a switch does not change which case matches. An
          // end-group tag ends this message so an enclosing group reader can carry on. Any other
          // unknown tag is skipped, so input with extra fields still parses.
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            
            break;
          }
          case 8: {
            // ReadEnum stores into the Mode field through ref, so a later tag 8 overwrites an
            // earlier one.
            input.ReadEnum(ref Mode);
            break;
          }
          case 16: {
            // Tag 16 is field 2 as a varint, read as a bool.
            input.ReadBool(ref IsOneWay);
            break;
          }
          case 26: {
            // Reads the nested message into the object PlayerPos already holds instead of
            // replacing it, so repeated field-3 entries merge into one position.
            input.ReadMessage(PlayerPos);
            break;
          }
          
        }
      }
    }
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Writes fields in ascending field-number order, leaving out Mode None, IsOneWay false and
    /// PlayerPos null. PlayerPos starts non-null, so field 3 is written unless a caller sets it to
    /// null. Each condition matches the one in CalcSerializedSize.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameProgressUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (IsOneWay != false) {
        output.WriteBool(2, IsOneWay);
      }
      if (PlayerPos != null) {
        output.WriteMessage(3, PlayerPos);
      }
    }

    /// <summary>
    /// Defaults to None (0), which is not written.
    /// </summary>
    public global::Msg.SuccessInGameProgressUi.Types.Mode Mode;
    public bool IsOneWay;
    /// <summary>
    /// Starts as a new object so MergeFrom has an instance to read field 3 into.
    /// </summary>
    public DrsVector2 PlayerPos = new DrsVector2();
    #endregion Procedure

    #region Baseline
    /// <summary>
    /// Recomputed on every read; no size is cached, so a change to a field is reflected at once.
    /// </summary>
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Adds each field's size under the same conditions WriteTo uses. Example: with Mode =
    /// WaitDecide (2) and IsOneWay true, field 1 costs 1 tag byte plus 1 varint byte, so 2, and
    /// field 2 also costs 2. Field 3 adds 1 tag byte, the length varint and PlayerPos' own size;
    /// for a nested size n below 128 that is 2 + n, giving 6 + n in total.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameProgressUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (IsOneWay != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, IsOneWay);
      }
      if (PlayerPos != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, PlayerPos);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// Two fields: Mode as field 1 (tag 8) and PlayerPos as field 2, length-delimited (tag 18 =
  /// 2*8+2). The position is field 3 in SuccessInGameProgressUi but field 2 here, so the encoded
  /// bytes of the two classes cannot be read as each other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameCardProgressUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Values run from 0 to 19 in the order listed; every value is below 128, so a non-None
        /// Mode always encodes as one tag byte plus one varint byte.
        /// </summary>
        public enum Mode {
          None = 0,
          MoveStraightInit = 1,
          MoveStSelectInit = 2,
          MoveStSelect = 3,
          MoveStYesNoInit = 4,
          MoveStYesNo = 5,
          MoveStraight = 6,
          MoveToNpcinit = 7,
          MoveToNpc = 8,
          NpcHide = 9,
          NpcWaitDisplayAnimH = 10,
          NpcDrawLots = 11,
          NpcWaitDisplayAnimD = 12,
          JumpInit = 13,
          JumpStart = 14,
          JumpFadeOut = 15,
          JumpWait = 16,
          JumpLoadStage = 17,
          JumpFadeIn = 18,
          JumpFall = 19,
        }
        
    }
    #region Constructors
    /// <summary>
    /// Mode starts at None and PlayerPos at a new DrsVector2.
    /// </summary>
    public SuccessInGameCardProgressUi()  {
    }


    /// <summary>
    /// Calls Finish before returning, as every ParseFrom overload below expects.
    /// </summary>
    public static SuccessInGameCardProgressUi CreateInstance() {
      SuccessInGameCardProgressUi element = new SuccessInGameCardProgressUi();
      element.Finish();
      return element;
    }

    /// <summary>
    /// Skips Finish; use it only where that hook is not wanted.
    /// </summary>
    public static SuccessInGameCardProgressUi CreateEmpty() {
      return new SuccessInGameCardProgressUi();
    }

    /// <summary>
    /// Shared by all callers; writing to Mode or PlayerPos on it changes the value every other
    /// caller sees.
    /// </summary>
    private static readonly SuccessInGameCardProgressUi defaultInstance = new SuccessInGameCardProgressUi();
    public static SuccessInGameCardProgressUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    /// <summary>
    /// Builds through CreateInstance and fills from a byte array using the MergeFrom overload
    /// inherited from pb::Message.
    /// </summary>
    public static SuccessInGameCardProgressUi ParseFrom(byte[] data) {
      SuccessInGameCardProgressUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameCardProgressUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameCardProgressUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameCardProgressUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameCardProgressUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Knows only tags 8 and 18; a tag 16 or 26 sent by SuccessInGameProgressUi falls to default
    /// and is skipped. The loop ends when ReadTag reports no more tags.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          // Returns at an end-group tag and skips any other unknown field, so extra fields in the
          // input do not stop parsing.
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
          case 18: {
            // Merges the nested message into the existing PlayerPos object rather than creating a
            // new one.
            input.ReadMessage(PlayerPos);
            break;
          }
          
        }
      }
    }
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Omits Mode when it is None and PlayerPos when it is null; field 2 comes after field 1.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameCardProgressUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (PlayerPos != null) {
        output.WriteMessage(2, PlayerPos);
      }
    }

    public global::Msg.SuccessInGameCardProgressUi.Types.Mode Mode;
    /// <summary>
    /// Non-null from the start so tag 18 has an object to read into.
    /// </summary>
    public DrsVector2 PlayerPos = new DrsVector2();
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: Mode = JumpFall (19) costs 2 bytes; PlayerPos with nested size n below 128 costs 2
    /// + n, giving 4 + n. With Mode None only the PlayerPos part is counted.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameCardProgressUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (PlayerPos != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, PlayerPos);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// Carries only Mode, as field 1; an encoded object is either empty or two bytes long.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameEndAllTurnUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Values 0 to 3; None is the unwritten default.
        /// </summary>
        public enum Mode {
          None = 0,
          Setup = 1,
          Message = 2,
          NextState = 3,
        }
        
    }
    #region Constructors
    public SuccessInGameEndAllTurnUi()  {
    }


    /// <summary>
    /// CreateInstance runs Finish; the ParseFrom overloads below rely on it.
    /// </summary>
    public static SuccessInGameEndAllTurnUi CreateInstance() {
      SuccessInGameEndAllTurnUi element = new SuccessInGameEndAllTurnUi();
      element.Finish();
      return element;
    }

    public static SuccessInGameEndAllTurnUi CreateEmpty() {
      return new SuccessInGameEndAllTurnUi();
    }

    /// <summary>
    /// A single shared object; its public Mode field can be changed by any caller.
    /// </summary>
    private static readonly SuccessInGameEndAllTurnUi defaultInstance = new SuccessInGameEndAllTurnUi();
    public static SuccessInGameEndAllTurnUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    /// <summary>
    /// Any exception from parsing leaves this method, so no partly read object comes back.
    /// </summary>
    public static SuccessInGameEndAllTurnUi ParseFrom(byte[] data) {
      SuccessInGameEndAllTurnUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameEndAllTurnUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameEndAllTurnUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameEndAllTurnUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameEndAllTurnUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Only tag 8 is assigned; every other nonzero tag is skipped, or ends the read if it closes a
    /// group. Parsing zero bytes leaves Mode at None.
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
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Writes nothing at all when Mode is None, so an empty byte sequence stands for that state.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameEndAllTurnUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public global::Msg.SuccessInGameEndAllTurnUi.Types.Mode Mode;
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Returns 0 for None and 2 for any other listed value, since each value fits in one varint
    /// byte after a one-byte tag.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameEndAllTurnUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// One field: Mode as field 1, a varint enum under tag 8.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameStopSquareNpcUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Values 0 to 12, numbered in the order listed; the number, not the name, is what is
        /// encoded.
        /// </summary>
        public enum Mode {
          None = 0,
          MoveInStart = 1,
          MoveInWait = 2,
          Meat = 3,
          MeatWait = 4,
          Card = 5,
          CardWait = 6,
          StatusUp = 7,
          StatusUpWait = 8,
          StartMoveOut = 9,
          MoveOutStart = 10,
          MoveOutWait = 11,
          Exit = 12,
        }
        
    }
    #region Constructors
    public SuccessInGameStopSquareNpcUi()  {
    }


    /// <summary>
    /// Runs Finish before the object is handed to MergeFrom by the ParseFrom overloads.
    /// </summary>
    public static SuccessInGameStopSquareNpcUi CreateInstance() {
      SuccessInGameStopSquareNpcUi element = new SuccessInGameStopSquareNpcUi();
      element.Finish();
      return element;
    }

    public static SuccessInGameStopSquareNpcUi CreateEmpty() {
      return new SuccessInGameStopSquareNpcUi();
    }

    /// <summary>
    /// Shared object; assigning its Mode affects every user of DefaultInstance.
    /// </summary>
    private static readonly SuccessInGameStopSquareNpcUi defaultInstance = new SuccessInGameStopSquareNpcUi();
    public static SuccessInGameStopSquareNpcUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    public static SuccessInGameStopSquareNpcUi ParseFrom(byte[] data) {
      SuccessInGameStopSquareNpcUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameStopSquareNpcUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameStopSquareNpcUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameStopSquareNpcUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameStopSquareNpcUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// A later tag 8 overwrites an earlier one; unknown tags are skipped, and tag 0 throws.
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
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Mode None produces no output.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameStopSquareNpcUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public global::Msg.SuccessInGameStopSquareNpcUi.Types.Mode Mode;
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Gives 0 bytes for None, otherwise 2; for example Exit (12) is one tag byte plus one varint
    /// byte.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameStopSquareNpcUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// Single field Mode as field 1; the layout matches the other one-field classes in this file.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameStopSquareMassSkillUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Values 0 to 8; the member names are kept exactly as written because they are the enum's
        /// identifiers in code.
        /// </summary>
        public enum Mode {
          None = 0,
          Select_Load = 1,
          Select_In = 2,
          Select = 3,
          Select_Out = 4,
          Dice = 5,
          StatusUpIn = 6,
          StatusUp = 7,
          Exit = 8,
        }
        
    }
    #region Constructors
    public SuccessInGameStopSquareMassSkillUi()  {
    }


    /// <summary>
    /// Applies Finish, then returns the object for merging or direct use.
    /// </summary>
    public static SuccessInGameStopSquareMassSkillUi CreateInstance() {
      SuccessInGameStopSquareMassSkillUi element = new SuccessInGameStopSquareMassSkillUi();
      element.Finish();
      return element;
    }

    public static SuccessInGameStopSquareMassSkillUi CreateEmpty() {
      return new SuccessInGameStopSquareMassSkillUi();
    }

    /// <summary>
    /// Shared among all callers, so treat it as read-only.
    /// </summary>
    private static readonly SuccessInGameStopSquareMassSkillUi defaultInstance = new SuccessInGameStopSquareMassSkillUi();
    public static SuccessInGameStopSquareMassSkillUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    public static SuccessInGameStopSquareMassSkillUi ParseFrom(byte[] data) {
      SuccessInGameStopSquareMassSkillUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameStopSquareMassSkillUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameStopSquareMassSkillUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameStopSquareMassSkillUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameStopSquareMassSkillUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Fills Mode from tag 8 and ignores any other field it does not know.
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
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Emits field 1 only when Mode is not None.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameStopSquareMassSkillUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public global::Msg.SuccessInGameStopSquareMassSkillUi.Types.Mode Mode;
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: Dice (5) gives 1 + 1 = 2 bytes; None gives 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameStopSquareMassSkillUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// Only Mode, stored as field 1.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameStopSquareMassEventUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Has the same names and numbers as the Mode enums in SuccessInGameStopSquareMassFriendUi
        /// and SuccessInGameStopSquareSurpriseEventUi, but each is its own type, so converting
        /// between them needs a cast.
        /// </summary>
        public enum Mode {
          None = 0,
          Setup = 1,
          Message = 2,
          FinishMessage = 3,
          RunScript = 4,
          Finish = 5,
          Exit = 6,
        }
        
    }
    #region Constructors
    public SuccessInGameStopSquareMassEventUi()  {
    }


    /// <summary>
    /// Runs Finish as part of creation for the parse path.
    /// </summary>
    public static SuccessInGameStopSquareMassEventUi CreateInstance() {
      SuccessInGameStopSquareMassEventUi element = new SuccessInGameStopSquareMassEventUi();
      element.Finish();
      return element;
    }

    public static SuccessInGameStopSquareMassEventUi CreateEmpty() {
      return new SuccessInGameStopSquareMassEventUi();
    }

    /// <summary>
    /// One static object reused by every caller.
    /// </summary>
    private static readonly SuccessInGameStopSquareMassEventUi defaultInstance = new SuccessInGameStopSquareMassEventUi();
    public static SuccessInGameStopSquareMassEventUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    /// <summary>
    /// Parses a byte array into a new instance; an invalid tag throws instead of returning.
    /// </summary>
    public static SuccessInGameStopSquareMassEventUi ParseFrom(byte[] data) {
      SuccessInGameStopSquareMassEventUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameStopSquareMassEventUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameStopSquareMassEventUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameStopSquareMassEventUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameStopSquareMassEventUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Stops when input runs out or an end-group tag appears; a stream with no tags leaves Mode at
    /// None.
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
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Writes field 1 only for values other than None.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameStopSquareMassEventUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public global::Msg.SuccessInGameStopSquareMassEventUi.Types.Mode Mode;
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// The size is 0 or 2 bytes, in step with WriteTo.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameStopSquareMassEventUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// Holds Mode as field 1 and nothing else.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameStopSquareMassFriendUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Same numbers as the enum in SuccessInGameStopSquareMassEventUi: Setup is 1 and Exit is
        /// 6.
        /// </summary>
        public enum Mode {
          None = 0,
          Setup = 1,
          Message = 2,
          FinishMessage = 3,
          RunScript = 4,
          Finish = 5,
          Exit = 6,
        }
        
    }
    #region Constructors
    public SuccessInGameStopSquareMassFriendUi()  {
    }


    /// <summary>
    /// Constructs the object and runs Finish before returning it.
    /// </summary>
    public static SuccessInGameStopSquareMassFriendUi CreateInstance() {
      SuccessInGameStopSquareMassFriendUi element = new SuccessInGameStopSquareMassFriendUi();
      element.Finish();
      return element;
    }

    public static SuccessInGameStopSquareMassFriendUi CreateEmpty() {
      return new SuccessInGameStopSquareMassFriendUi();
    }

    /// <summary>
    /// Reused across callers; changing its Mode changes it for all of them.
    /// </summary>
    private static readonly SuccessInGameStopSquareMassFriendUi defaultInstance = new SuccessInGameStopSquareMassFriendUi();
    public static SuccessInGameStopSquareMassFriendUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    /// <summary>
    /// Returns a new object filled from the bytes; no existing object is changed.
    /// </summary>
    public static SuccessInGameStopSquareMassFriendUi ParseFrom(byte[] data) {
      SuccessInGameStopSquareMassFriendUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameStopSquareMassFriendUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameStopSquareMassFriendUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameStopSquareMassFriendUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameStopSquareMassFriendUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Assigns tag 8 to Mode; skips the rest, throws on tag 0 and returns on an end-group tag.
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
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Leaves the output empty when Mode is None.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameStopSquareMassFriendUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public global::Msg.SuccessInGameStopSquareMassFriendUi.Types.Mode Mode;
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Mirrors WriteTo: 2 bytes for any listed non-None value, 0 for None.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameStopSquareMassFriendUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// One field, Mode, as field 1.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameStopSquareSurpriseEventUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Numbered 0 to 6 like the two previous enums, and still a separate type.
        /// </summary>
        public enum Mode {
          None = 0,
          Setup = 1,
          Message = 2,
          FinishMessage = 3,
          RunScript = 4,
          Finish = 5,
          Exit = 6,
        }
        
    }
    #region Constructors
    public SuccessInGameStopSquareSurpriseEventUi()  {
    }


    /// <summary>
    /// Finish runs here before parsing fills the object.
    /// </summary>
    public static SuccessInGameStopSquareSurpriseEventUi CreateInstance() {
      SuccessInGameStopSquareSurpriseEventUi element = new SuccessInGameStopSquareSurpriseEventUi();
      element.Finish();
      return element;
    }

    public static SuccessInGameStopSquareSurpriseEventUi CreateEmpty() {
      return new SuccessInGameStopSquareSurpriseEventUi();
    }

    /// <summary>
    /// The same object is returned on every access.
    /// </summary>
    private static readonly SuccessInGameStopSquareSurpriseEventUi defaultInstance = new SuccessInGameStopSquareSurpriseEventUi();
    public static SuccessInGameStopSquareSurpriseEventUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    /// <summary>
    /// A new instance each call, filled from the given bytes.
    /// </summary>
    public static SuccessInGameStopSquareSurpriseEventUi ParseFrom(byte[] data) {
      SuccessInGameStopSquareSurpriseEventUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameStopSquareSurpriseEventUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameStopSquareSurpriseEventUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameStopSquareSurpriseEventUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameStopSquareSurpriseEventUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Unknown field numbers are skipped, so only Mode is taken from the input.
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
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// A None value is not encoded, and a reader treats the missing field as None.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameStopSquareSurpriseEventUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public global::Msg.SuccessInGameStopSquareSurpriseEventUi.Types.Mode Mode;
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: RunScript (4) needs 2 bytes; None needs 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameStopSquareSurpriseEventUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// Stores Mode as field 1 with nothing else.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameStopSquareSurpriseSeasonUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Check takes 1, so every later name is one higher than in
        /// SuccessInGameStopSquareSurpriseEventUi: Setup is 2 here but 1 there. Casting between
        /// these enums by number therefore maps to different names.
        /// </summary>
        public enum Mode {
          None = 0,
          Check = 1,
          Setup = 2,
          Message = 3,
          FinishMessage = 4,
          RunScript = 5,
          Finish = 6,
          Exit = 7,
        }
        
    }
    #region Constructors
    public SuccessInGameStopSquareSurpriseSeasonUi()  {
    }


    /// <summary>
    /// Creates the object and runs Finish for the parse path.
    /// </summary>
    public static SuccessInGameStopSquareSurpriseSeasonUi CreateInstance() {
      SuccessInGameStopSquareSurpriseSeasonUi element = new SuccessInGameStopSquareSurpriseSeasonUi();
      element.Finish();
      return element;
    }

    public static SuccessInGameStopSquareSurpriseSeasonUi CreateEmpty() {
      return new SuccessInGameStopSquareSurpriseSeasonUi();
    }

    /// <summary>
    /// Shared static object; any change to it is seen by all callers.
    /// </summary>
    private static readonly SuccessInGameStopSquareSurpriseSeasonUi defaultInstance = new SuccessInGameStopSquareSurpriseSeasonUi();
    public static SuccessInGameStopSquareSurpriseSeasonUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    /// <summary>
    /// Builds an object and merges the byte array into it, or throws on bad input.
    /// </summary>
    public static SuccessInGameStopSquareSurpriseSeasonUi ParseFrom(byte[] data) {
      SuccessInGameStopSquareSurpriseSeasonUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameStopSquareSurpriseSeasonUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameStopSquareSurpriseSeasonUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameStopSquareSurpriseSeasonUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameStopSquareSurpriseSeasonUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Takes Mode from tag 8 and skips other fields until the input ends or a group closes.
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
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Writes Mode only when it is not None.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameStopSquareSurpriseSeasonUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public global::Msg.SuccessInGameStopSquareSurpriseSeasonUi.Types.Mode Mode;
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Every value is at most 7, so a non-None Mode costs 2 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameStopSquareSurpriseSeasonUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion Baseline
    
  }

  /// <summary>
  /// Carries only Mode, as field 1 under tag 8.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SuccessInGameBattleUi : pb::Message {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
        /// <summary>
        /// Values 0 to 10 in the listed order; None stays the unwritten default.
        /// </summary>
        public enum Mode {
          None = 0,
          Prepare = 1,
          WaitPrepared = 2,
          BattleStart = 3,
          Battle = 4,
          BattleEnd = 5,
          RunScript = 6,
          WaitScript = 7,
          WaitParamUp = 8,
          WaitFade = 9,
          Finish = 10,
        }
        
    }
    #region Constructors
    public SuccessInGameBattleUi()  {
    }


    /// <summary>
    /// CreateInstance runs Finish; the ParseFrom methods build through it.
    /// </summary>
    public static SuccessInGameBattleUi CreateInstance() {
      SuccessInGameBattleUi element = new SuccessInGameBattleUi();
      element.Finish();
      return element;
    }

    public static SuccessInGameBattleUi CreateEmpty() {
      return new SuccessInGameBattleUi();
    }

    /// <summary>
    /// One object shared by every caller of DefaultInstance.
    /// </summary>
    private static readonly SuccessInGameBattleUi defaultInstance = new SuccessInGameBattleUi();
    public static SuccessInGameBattleUi DefaultInstance {
      get { return defaultInstance; }
    }



    #endregion
    #region Initialization
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion Initialization
    
    #region Parsing Methods
    /// <summary>
    /// Fills a new object from bytes; an exception during parsing means nothing is returned.
    /// </summary>
    public static SuccessInGameBattleUi ParseFrom(byte[] data) {
      SuccessInGameBattleUi element = CreateInstance();
      element.MergeFrom(data);
      return element;
    }
    public static SuccessInGameBattleUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameBattleUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    public static SuccessInGameBattleUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameBattleUi element = CreateInstance();
      element.MergeFrom(input);
      return element;
    }
    #endregion ParsingMethods
    

    #region Parsing Loop
    /// <summary>
    /// Reads tags until input ends; only tag 8 is kept, so unknown fields are skipped and a tag of
    /// 0 throws.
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
    
    
    #endregion Parsing Loop
    
    #region Procedure
    
    /// <summary>
    /// Encodes field 1 unless Mode is None, so the default state serializes to zero bytes.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.SuccessInGameBattleUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public global::Msg.SuccessInGameBattleUi.Types.Mode Mode;
    #endregion Procedure

    #region Baseline
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: Finish (10) costs 1 tag byte plus 1 varint byte, 2 in all; None costs 0. This must
    /// stay in step with WriteTo.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.SuccessInGameBattleUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion Baseline
    
  }

  #endregion
  #endregion Designer generated code
}
