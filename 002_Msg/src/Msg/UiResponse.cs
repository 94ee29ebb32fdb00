/*
 * Holds a set of message types for UI choices and menu contents, and converts them to and from the
 * protocol buffer wire format. Each type has the same shape. A static ParseFrom builds an instance
 * and calls MergeFrom, which reads tags one at a time and routes each to a public field. WriteTo
 * emits the fields in field-number order. CalcSerializedSize applies exactly the same skip
 * conditions, so its byte count matches what WriteTo produces. Fields holding zero, false or null
 * are never written, so after a round trip a missing field and a default-valued field look the
 * same.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  /// <summary>
  ///語尾スキル削除時------------------------
  /// </summary>
  public sealed class SuccessSkillDelete : pb::Message {
    /// <summary>
    /// Field 1, a bool. It is written only when true, so a reader cannot tell false from absent.
    /// The Title, Yes and No message fields start as empty instances so that MergeFrom can read
    /// fields 2, 4 and 5 directly into them.
    /// </summary>
    public bool IsSendData;
    /// <summary>
    ///タイトル文
    /// </summary>
    public UnicodeString Title = new UnicodeString();
    /// <summary>
    ///スキル名　最大5個
    ///消せるスキルが5個に満たない場合____（空白文字）で表示
    /// </summary>
    public scg::List<UnicodeString> SkillName = new scg::List<UnicodeString>();
    /// <summary>
    ///はい
    /// </summary>
    public UnicodeString Yes = new UnicodeString();
    /// <summary>
    ///いいえ
    /// </summary>
    public UnicodeString No = new UnicodeString();

    public SuccessSkillDelete() {
    }

    /// <summary>
    /// Builds an instance and then runs the Finish hook. Finish is empty here, so the result
    /// matches CreateEmpty for now. Every ParseFrom overload starts from this method, so any setup
    /// added to Finish will run before parsing begins.
    /// </summary>
    public static SuccessSkillDelete CreateInstance() {
      SuccessSkillDelete result = new SuccessSkillDelete();
      result.Finish();
      return result;
    }

    /// <summary>
    /// Returns a new instance without calling Finish. It differs from CreateInstance only when
    /// Finish gains a body.
    /// </summary>
    public static SuccessSkillDelete CreateEmpty() {
      return new SuccessSkillDelete();
    }

    /// <summary>
    /// This is one shared static object with public, mutable fields. Writing to it changes what
    /// every other caller of DefaultInstance sees, so treat it as read-only.
    /// </summary>
    public static SuccessSkillDelete DefaultInstance {
      get { return defaultInstance; }
    }

    /// <summary>
    /// Both hooks are empty overrides of the base message contract. CreateInstance depends on
    /// Finish existing.
    /// </summary>
    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// The byte-array and Stream overloads each hand their input to the MergeFrom overload for that
    /// type. The CodedInputStream overload reaches the tag loop below directly.
    /// </summary>
    public static SuccessSkillDelete ParseFrom(byte[] data) {
      SuccessSkillDelete result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessSkillDelete ParseFrom(global::System.IO.Stream input) {
      SuccessSkillDelete result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessSkillDelete ParseFrom(pb::CodedInputStream input) {
      SuccessSkillDelete result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Each key is read and dispatched on its raw tag value, which is fieldNumber &lt;&lt; 3 |
    /// wireType. Fields may arrive in any order. A repeated scalar field overwrites the earlier
    /// value, because each case assigns through ref.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // The loop stops when ReadTag reports that no further tag is available. An empty input
      // therefore leaves every field at its current value.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // Tag 0 would mean field number 0, which the wire format does not allow. The input is
          // rejected instead of being treated as a missing field.
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          // 8 is (1 << 3) | 0, which is field 1 with varint encoding.
          case 8:
            input.ReadBool(ref IsSendData);
            break;
          // 18 is (2 << 3) | 2, which is field 2, length-delimited. The nested bytes are merged
          // into the existing Title object; no new object replaces it.
          case 18:
            input.ReadMessage(Title);
            break;
          case 26:
            // Ensures the list exists before elements are read into it. Without this, a caller who
            // set SkillName to null would make the next read fail. The existing list is passed in,
            // so merging again works on the same list.
            if (SkillName == null) {
              SkillName = new scg::List<UnicodeString>();
            }
            // 26 is (3 << 3) | 2, which is field 3, length-delimited. Each occurrence of tag 26 is
            // one skill-name element, built through UnicodeString.CreateInstance.
            input.ReadMessageArray<UnicodeString>(tag, SkillName, UnicodeString.CreateInstance);
            break;
          case 34:
            input.ReadMessage(Yes);
            break;
          case 42:
            input.ReadMessage(No);
            break;
          // An end-group tag finishes this message when it sits inside a group. The method returns
          // and leaves the rest of the stream to the caller.
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            // Unrecognised tags are skipped rather than rejected. A sender with extra fields can
            // still be parsed, and the unknown data is dropped.
            input.SkipField();
            break;
        }
      }
    }

    /// <summary>
    /// Fields are written in ascending field-number order. Every condition here has a matching
    /// condition in CalcSerializedSize. Changing one without the other makes SerializedSize
    /// disagree with the bytes actually written.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (IsSendData) {
        output.WriteBool(1, IsSendData);
      }
      if (Title != null) {
        output.WriteMessage(2, Title);
      }
      // A non-null but empty list contributes no bytes. Each element becomes its own field 3
      // record. The list length is not checked here.
      if (SkillName != null) {
        output.WriteMessageArray<UnicodeString>(3, SkillName);
      }
      if (Yes != null) {
        output.WriteMessage(4, Yes);
      }
      if (No != null) {
        output.WriteMessage(5, No);
      }
    }

    /// <summary>
    /// The size is recalculated on every read and is not cached. Nested sizes are recomputed each
    /// time as well.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: IsSendData true adds 2 bytes, one tag byte and one value byte. A Title whose own
    /// size is 6 adds 1 tag byte, 1 length byte and 6 content bytes, giving 8. The total here is
    /// therefore 10.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (IsSendData) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, IsSendData);
      }
      if (Title != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, Title);
      }
      if (SkillName != null) {
        // Each element is sized independently with its own tag and length prefix. Five names
        // therefore cost five tag bytes plus five length prefixes in addition to their contents.
        foreach (UnicodeString element in SkillName) {
          size += pb::CodedOutputStream.ComputeMessageSize(3, element);
        }
      }
      if (Yes != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, Yes);
      }
      if (No != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, No);
      }
      return size;
    }

    /// <summary>
    /// Built with a plain constructor, not CreateInstance, so Finish is not called for the shared
    /// default.
    /// </summary>
    private static readonly SuccessSkillDelete defaultInstance = new SuccessSkillDelete();
  }

  /// <summary>
  ///en_スキル習得メニュー-------
  /// </summary>
  public sealed class SuccessInGameSkillMenuUiRequest : pb::Message {
    /// <summary>
    /// Fields 1 to 7 are plain ints and bools on varint encoding. A value of 0 or false is left out
    /// of the output, so the receiver sees the same value whether it was sent or not.
    /// </summary>
    public int SelectTabRes;
    public int SelectSkillRes;
    public bool LearnDecideRes;
    public int DialogYnRes;
    public bool DialogOkRes;
    public int DeleteSelectRes;
    public int DeleteYnRes;

    public SuccessInGameSkillMenuUiRequest() {
    }

    public static SuccessInGameSkillMenuUiRequest CreateInstance() {
      SuccessInGameSkillMenuUiRequest result = new SuccessInGameSkillMenuUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessInGameSkillMenuUiRequest CreateEmpty() {
      return new SuccessInGameSkillMenuUiRequest();
    }

    public static SuccessInGameSkillMenuUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessInGameSkillMenuUiRequest ParseFrom(byte[] data) {
      SuccessInGameSkillMenuUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessInGameSkillMenuUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessInGameSkillMenuUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessInGameSkillMenuUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessInGameSkillMenuUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// The tags 8, 16, 24, 32, 40, 48 and 56 are fields 1 to 7 shifted left by three with wire type
    /// 0. For example, 56 is (7 &lt;&lt; 3) | 0. A field sent with a different wire type falls to
    /// the default branch and is skipped.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadInt32(ref SelectTabRes);
            break;
          case 16:
            input.ReadInt32(ref SelectSkillRes);
            break;
          case 24:
            input.ReadBool(ref LearnDecideRes);
            break;
          case 32:
            input.ReadInt32(ref DialogYnRes);
            break;
          case 40:
            input.ReadBool(ref DialogOkRes);
            break;
          case 48:
            input.ReadInt32(ref DeleteSelectRes);
            break;
          case 56:
            input.ReadInt32(ref DeleteYnRes);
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
      // The same zero and false checks appear in CalcSerializedSize, field by field and in the
      // same order.
      if (SelectTabRes != 0) {
        output.WriteInt32(1, SelectTabRes);
      }
      if (SelectSkillRes != 0) {
        output.WriteInt32(2, SelectSkillRes);
      }
      if (LearnDecideRes) {
        output.WriteBool(3, LearnDecideRes);
      }
      if (DialogYnRes != 0) {
        output.WriteInt32(4, DialogYnRes);
      }
      if (DialogOkRes) {
        output.WriteBool(5, DialogOkRes);
      }
      if (DeleteSelectRes != 0) {
        output.WriteInt32(6, DeleteSelectRes);
      }
      if (DeleteYnRes != 0) {
        output.WriteInt32(7, DeleteYnRes);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: SelectTabRes = 5 costs 2 bytes, one for the tag and one for the value. A value of
    /// 300 needs a 2-byte varint, so it costs 3 bytes. Under the standard int32 encoding a negative
    /// value is sign-extended to a 10-byte varint, so it costs 11 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (SelectTabRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, SelectTabRes);
      }
      if (SelectSkillRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, SelectSkillRes);
      }
      if (LearnDecideRes) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, LearnDecideRes);
      }
      if (DialogYnRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, DialogYnRes);
      }
      if (DialogOkRes) {
        size += pb::CodedOutputStream.ComputeBoolSize(5, DialogOkRes);
      }
      if (DeleteSelectRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(6, DeleteSelectRes);
      }
      if (DeleteYnRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(7, DeleteYnRes);
      }
      return size;
    }

    /// <summary>
    /// This shared default is mutable like the others, and changes to it are seen by every caller.
    /// </summary>
    private static readonly SuccessInGameSkillMenuUiRequest defaultInstance = new SuccessInGameSkillMenuUiRequest();
  }

  /// <summary>
  /// A single int in field 1. Parsing, writing and size calculation follow the same pattern as the
  /// types above, and 0 is never written.
  /// </summary>
  public sealed class SuccessInGameYesNoMenuUiRequest : pb::Message {
    public int WaitDecideRes;

    public SuccessInGameYesNoMenuUiRequest() {
    }

    public static SuccessInGameYesNoMenuUiRequest CreateInstance() {
      SuccessInGameYesNoMenuUiRequest result = new SuccessInGameYesNoMenuUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessInGameYesNoMenuUiRequest CreateEmpty() {
      return new SuccessInGameYesNoMenuUiRequest();
    }

    public static SuccessInGameYesNoMenuUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessInGameYesNoMenuUiRequest ParseFrom(byte[] data) {
      SuccessInGameYesNoMenuUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessInGameYesNoMenuUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessInGameYesNoMenuUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessInGameYesNoMenuUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessInGameYesNoMenuUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Only tag 8 is recognised. Other non-zero tags are skipped, and an end-group tag returns
    /// early.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadInt32(ref WaitDecideRes);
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
    /// When WaitDecideRes is 0 the message serialises to zero bytes, and SerializedSize returns 0
    /// to match.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (WaitDecideRes != 0) {
        output.WriteInt32(1, WaitDecideRes);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (WaitDecideRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, WaitDecideRes);
      }
      return size;
    }

    private static readonly SuccessInGameYesNoMenuUiRequest defaultInstance = new SuccessInGameYesNoMenuUiRequest();
  }

  /// <summary>
  ///サイコロ-------------
  /// </summary>
  public sealed class SuccessInGameInputCommandUiRequest : pb::Message {
    /// <summary>
    /// Two ints in fields 1 and 2. Field 1 has the same number and encoding as WaitDecideRes in the
    /// previous type, so bytes of either type parse into the other's first field.
    /// </summary>
    public int WaitDecideRes;
    public int CourseViewRes;

    public SuccessInGameInputCommandUiRequest() {
    }

    public static SuccessInGameInputCommandUiRequest CreateInstance() {
      SuccessInGameInputCommandUiRequest result = new SuccessInGameInputCommandUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessInGameInputCommandUiRequest CreateEmpty() {
      return new SuccessInGameInputCommandUiRequest();
    }

    public static SuccessInGameInputCommandUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessInGameInputCommandUiRequest ParseFrom(byte[] data) {
      SuccessInGameInputCommandUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessInGameInputCommandUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessInGameInputCommandUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessInGameInputCommandUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessInGameInputCommandUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadInt32(ref WaitDecideRes);
            break;
          // 16 is (2 << 3) | 0, which is field 2 as a varint.
          case 16:
            input.ReadInt32(ref CourseViewRes);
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
      if (WaitDecideRes != 0) {
        output.WriteInt32(1, WaitDecideRes);
      }
      if (CourseViewRes != 0) {
        output.WriteInt32(2, CourseViewRes);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (WaitDecideRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, WaitDecideRes);
      }
      if (CourseViewRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, CourseViewRes);
      }
      return size;
    }

    private static readonly SuccessInGameInputCommandUiRequest defaultInstance = new SuccessInGameInputCommandUiRequest();
  }

  /// <summary>
  ///コース確認-------------
  /// </summary>
  public sealed class SuccessInGameCourseViewUiRequest : pb::Message {
    /// <summary>
    /// Two floats sent as fixed 4-byte values, not varints. Any non-zero float, including a very
    /// small one, costs the full 4 bytes.
    /// </summary>
    public float MoveX;
    public float MoveY;

    public SuccessInGameCourseViewUiRequest() {
    }

    public static SuccessInGameCourseViewUiRequest CreateInstance() {
      SuccessInGameCourseViewUiRequest result = new SuccessInGameCourseViewUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessInGameCourseViewUiRequest CreateEmpty() {
      return new SuccessInGameCourseViewUiRequest();
    }

    public static SuccessInGameCourseViewUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessInGameCourseViewUiRequest ParseFrom(byte[] data) {
      SuccessInGameCourseViewUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessInGameCourseViewUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessInGameCourseViewUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessInGameCourseViewUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessInGameCourseViewUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          // 13 is (1 << 3) | 5, which is field 1 with the 32-bit fixed wire type. A varint-encoded
          // field 1 would arrive as tag 8 and be skipped.
          case 13:
            input.ReadFloat(ref MoveX);
            break;
          // 21 is (2 << 3) | 5, which is field 2 as a fixed 32-bit value.
          case 21:
            input.ReadFloat(ref MoveY);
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
      // The test uses float equality. -0f equals 0f, so negative zero is dropped and reads back as
      // 0. NaN is unequal to everything, so NaN is written.
      if (MoveX != 0f) {
        output.WriteFloat(1, MoveX);
      }
      if (MoveY != 0f) {
        output.WriteFloat(2, MoveY);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Each float that is present adds 5 bytes, one tag byte and four value bytes. Both coordinates
    /// non-zero give 10 bytes; both zero give 0 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (MoveX != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(1, MoveX);
      }
      if (MoveY != 0f) {
        size += pb::CodedOutputStream.ComputeFloatSize(2, MoveY);
      }
      return size;
    }

    private static readonly SuccessInGameCourseViewUiRequest defaultInstance = new SuccessInGameCourseViewUiRequest();
  }

  /// <summary>
  ///サイコロ振れるUI用（外来接続でのコマンド変更）
  /// </summary>
  public sealed class SuccessInGameThrowDiceUiRequest : pb::Message {
    /// <summary>
    /// Field 1 is a bool on tag 8. It is written only when true, so the serialised message is
    /// either empty or exactly 2 bytes.
    /// </summary>
    public bool IsTapped;

    public SuccessInGameThrowDiceUiRequest() {
    }

    public static SuccessInGameThrowDiceUiRequest CreateInstance() {
      SuccessInGameThrowDiceUiRequest result = new SuccessInGameThrowDiceUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessInGameThrowDiceUiRequest CreateEmpty() {
      return new SuccessInGameThrowDiceUiRequest();
    }

    public static SuccessInGameThrowDiceUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessInGameThrowDiceUiRequest ParseFrom(byte[] data) {
      SuccessInGameThrowDiceUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessInGameThrowDiceUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessInGameThrowDiceUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessInGameThrowDiceUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessInGameThrowDiceUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadBool(ref IsTapped);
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
    /// The size calculation below applies the same true-only check, so the two always agree.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (IsTapped) {
        output.WriteBool(1, IsTapped);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (IsTapped) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, IsTapped);
      }
      return size;
    }

    private static readonly SuccessInGameThrowDiceUiRequest defaultInstance = new SuccessInGameThrowDiceUiRequest();
  }

  /// <summary>
  ///分岐進行
  /// </summary>
  public sealed class SuccessInGameProgressUiRequest : pb::Message {
    /// <summary>
    /// An int in field 1 on tag 8, omitted when 0. Its wire layout matches the next type's, so the
    /// bytes alone do not identify which of the two types was sent.
    /// </summary>
    public int SelectedWay;

    public SuccessInGameProgressUiRequest() {
    }

    public static SuccessInGameProgressUiRequest CreateInstance() {
      SuccessInGameProgressUiRequest result = new SuccessInGameProgressUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessInGameProgressUiRequest CreateEmpty() {
      return new SuccessInGameProgressUiRequest();
    }

    public static SuccessInGameProgressUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessInGameProgressUiRequest ParseFrom(byte[] data) {
      SuccessInGameProgressUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessInGameProgressUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessInGameProgressUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessInGameProgressUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessInGameProgressUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadInt32(ref SelectedWay);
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
      if (SelectedWay != 0) {
        output.WriteInt32(1, SelectedWay);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SelectedWay != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, SelectedWay);
      }
      return size;
    }

    private static readonly SuccessInGameProgressUiRequest defaultInstance = new SuccessInGameProgressUiRequest();
  }

  /// <summary>
  ///カードマス進行
  /// </summary>
  public sealed class SuccessInGameCardProgressUiRequest : pb::Message {
    /// <summary>
    /// Same layout as SuccessInGameProgressUiRequest: one int in field 1, tag 8, left out when 0.
    /// </summary>
    public int SelectedWay;

    public SuccessInGameCardProgressUiRequest() {
    }

    public static SuccessInGameCardProgressUiRequest CreateInstance() {
      SuccessInGameCardProgressUiRequest result = new SuccessInGameCardProgressUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessInGameCardProgressUiRequest CreateEmpty() {
      return new SuccessInGameCardProgressUiRequest();
    }

    public static SuccessInGameCardProgressUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessInGameCardProgressUiRequest ParseFrom(byte[] data) {
      SuccessInGameCardProgressUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessInGameCardProgressUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessInGameCardProgressUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessInGameCardProgressUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessInGameCardProgressUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadInt32(ref SelectedWay);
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
      if (SelectedWay != 0) {
        output.WriteInt32(1, SelectedWay);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SelectedWay != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, SelectedWay);
      }
      return size;
    }

    private static readonly SuccessInGameCardProgressUiRequest defaultInstance = new SuccessInGameCardProgressUiRequest();
  }

  /// <summary>
  /// A single int in field 1 under the shared pattern. Parsing reads tag 8, unknown tags are
  /// skipped, and writing leaves out a value of 0.
  /// </summary>
  public sealed class SuccessInGameStopSquareMassSkillUiRequest : pb::Message {
    public int SelectRes;

    public SuccessInGameStopSquareMassSkillUiRequest() {
    }

    public static SuccessInGameStopSquareMassSkillUiRequest CreateInstance() {
      SuccessInGameStopSquareMassSkillUiRequest result = new SuccessInGameStopSquareMassSkillUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessInGameStopSquareMassSkillUiRequest CreateEmpty() {
      return new SuccessInGameStopSquareMassSkillUiRequest();
    }

    public static SuccessInGameStopSquareMassSkillUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessInGameStopSquareMassSkillUiRequest ParseFrom(byte[] data) {
      SuccessInGameStopSquareMassSkillUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessInGameStopSquareMassSkillUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessInGameStopSquareMassSkillUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessInGameStopSquareMassSkillUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessInGameStopSquareMassSkillUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 0 is rejected, tag 8 fills SelectRes, and anything else is skipped unless it ends a
    /// group.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadInt32(ref SelectRes);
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
      if (SelectRes != 0) {
        output.WriteInt32(1, SelectRes);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SelectRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, SelectRes);
      }
      return size;
    }

    private static readonly SuccessInGameStopSquareMassSkillUiRequest defaultInstance = new SuccessInGameStopSquareMassSkillUiRequest();
  }

  /// <summary>
  ///終了処理UI----------------
  /// </summary>
  public sealed class SuccessResultUiRequest : pb::Message {
    /// <summary>
    /// Fields 1 to 5 are all ints on varint encoding. Each is written only when non-zero, so a
    /// receiver treats 0 and absent as the same answer.
    /// </summary>
    public int SelectRes;
    /// <summary>
    ///[決定]返信応答
    /// </summary>
    public int DecideRes;
    /// <summary>
    ///[スキル消去]返信応答
    /// </summary>
    public int DeleteSelectRes;
    /// <summary>
    ///[スキル消去]決定応答
    /// </summary>
    public int DeleteDecideRes;
    /// <summary>
    /// Field 5, read from tag 40, which is (5 &lt;&lt; 3) | 0.
    /// </summary>
    public int DeleteDecide_2Res;

    public SuccessResultUiRequest() {
    }

    public static SuccessResultUiRequest CreateInstance() {
      SuccessResultUiRequest result = new SuccessResultUiRequest();
      result.Finish();
      return result;
    }

    public static SuccessResultUiRequest CreateEmpty() {
      return new SuccessResultUiRequest();
    }

    public static SuccessResultUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessResultUiRequest ParseFrom(byte[] data) {
      SuccessResultUiRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SuccessResultUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessResultUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SuccessResultUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessResultUiRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// The tags 8, 16, 24, 32 and 40 map to fields 1 to 5 in declaration order. A later duplicate
    /// of the same tag overwrites the earlier value.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadInt32(ref SelectRes);
            break;
          case 16:
            input.ReadInt32(ref DecideRes);
            break;
          case 24:
            input.ReadInt32(ref DeleteSelectRes);
            break;
          case 32:
            input.ReadInt32(ref DeleteDecideRes);
            break;
          case 40:
            input.ReadInt32(ref DeleteDecide_2Res);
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
    /// Fields are written in ascending field-number order. With only DecideRes set to 1, the output
    /// is the two bytes 16 and 1.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (SelectRes != 0) {
        output.WriteInt32(1, SelectRes);
      }
      if (DecideRes != 0) {
        output.WriteInt32(2, DecideRes);
      }
      if (DeleteSelectRes != 0) {
        output.WriteInt32(3, DeleteSelectRes);
      }
      if (DeleteDecideRes != 0) {
        output.WriteInt32(4, DeleteDecideRes);
      }
      if (DeleteDecide_2Res != 0) {
        output.WriteInt32(5, DeleteDecide_2Res);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: DecideRes = 1 and DeleteSelectRes = 2, with every other field 0. That gives 2 + 2 =
    /// 4 bytes, matching what WriteTo emits.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (SelectRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, SelectRes);
      }
      if (DecideRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, DecideRes);
      }
      if (DeleteSelectRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, DeleteSelectRes);
      }
      if (DeleteDecideRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, DeleteDecideRes);
      }
      if (DeleteDecide_2Res != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, DeleteDecide_2Res);
      }
      return size;
    }

    /// <summary>
    /// The shared default instance is created once when the type initialises and is reused by every
    /// DefaultInstance call.
    /// </summary>
    private static readonly SuccessResultUiRequest defaultInstance = new SuccessResultUiRequest();
  }

  #endregion

}

#endregion Designer generated code
