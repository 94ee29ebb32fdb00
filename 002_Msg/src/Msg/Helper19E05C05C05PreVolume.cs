/*
 * Defines protocol buffer message classes that are read from and written to the protobuf wire
 * format by switch-based parsers and conditional writers. The first four classes each carry a Mode
 * enum and expose boolean status properties that test Mode by numeric range, so the order of enum
 * values decides those answers. The rest hold vectors, a float list, a color, reason strings and a
 * wait type. Every class follows the same path: CreateInstance or a ParseFrom overload builds an
 * object, MergeFrom fills fields by tag, and WriteTo and CalcSerializedSize both skip fields left
 * at their default, so the two must be changed together.
 */
namespace Msg {
	/// <summary>
	/// Holds a Mode and a description message; Mode travels as field 1 and Desc as field 2.
	/// </summary>
	public sealed class HelpTop : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
		public static class Types {
			/// <summary>
			/// The numeric values matter: IsActive and EnabledDesc compare Mode with &gt;= and
			/// &lt;=, so inserting or renumbering a value here shifts which states those properties
			/// accept.
			/// </summary>
			public enum Mode {
				/// <summary>
				/// Zero is the state of a new instance and the one value WriteTo leaves out, so a
				/// message in this state writes no Mode bytes at all.
				/// </summary>
				EStatusNone = 0,
				///<summary>
				///初期化
				///</summary>
				EStatusInitialize = 1,
				///<summary>
				///Flash読み込み待ち
				///</summary>
				EStatusWaitFlashLoad = 2,
				///<summary>
				///Flashコピー待ち
				///</summary>
				EStatusWaitFlashCopy = 3,
				///<summary>
				///開始
				///</summary>
				EStatusStart = 4,
				///<summary>
				///開始待ち
				///</summary>
				EStatusStartWait = 5,
				///<summary>
				///本編最中
				///</summary>
				EStatusMain = 6,
				///<summary>
				///終了開始
				///</summary>
				EStatusEndStart = 7,
				///<summary>
				///終了
				///</summary>
				EStatusEnd = 8,
			}
		}
		#region Java variable names
		/// <summary>
		/// Starts at EStatusNone (0) because enum fields default to zero; MergeFrom changes it only
		/// when tag 8 appears.
		/// </summary>
		public HelpTop.Types.Mode Mode;
		/// <summary>
		/// Starts as a non-null instance, so WriteTo and CalcSerializedSize include field 2 even
		/// when nothing was read; MergeFrom reads tag 18 into this existing object rather than
		/// replacing it.
		/// </summary>
		public global::Msg.UnicodeString Desc = new global::Msg.UnicodeString();
		#endregion

		#region construct
		public HelpTop() { }
		/// <summary>
		/// Used by every ParseFrom overload; it calls Finish, while CreateEmpty skips that call.
		/// </summary>
		public static HelpTop CreateInstance() {
			var result = new global::Msg.HelpTop();
			result.Finish();
			return result;
		}
		public static HelpTop CreateEmpty() {
			return new global::Msg.HelpTop();
		}
		/// <summary>
		/// One instance shared by every reader of DefaultInstance; its fields are public, so a
		/// change made through it is seen wherever it is used.
		/// </summary>
		private static readonly HelpTop defaultInstance = new global::Msg.HelpTop();
		public static HelpTop DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Init and Finish have empty bodies here, so CreateInstance and CreateEmpty build objects
		/// in the same state.
		/// </summary>
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		/// <summary>
		/// Builds a fresh instance and merges the bytes into it, so any field absent from data
		/// keeps its starting value; for example Mode stays EStatusNone.
		/// </summary>
		public static HelpTop ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static HelpTop ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		/// <summary>
		/// MergeFrom stops at the end of input or at an end-group tag, so only the tags up to that
		/// point are consumed from the stream.
		/// </summary>
		public static HelpTop ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		/// <summary>
		/// Reads tags until the stream reports none left; each tag is the field number shifted left
		/// three bits plus the wire type, so 8 is field 1 as a varint and 18 is field 2 as a
		/// length-delimited message.
		/// </summary>
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			// A zero tag is never valid in the wire format, so parsing ends with an exception
			// instead of treating it as a field.
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			// The default label comes first, but C# matches case labels regardless of their order;
			// an end-group tag ends this message, and any other tag without a case, such as an
			// unknown field number, is skipped and its value discarded.
			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// If tag 8 appears more than once, each read overwrites Mode, so the last occurrence
			// wins.
			case 8: { input.ReadEnum(ref Mode); break;}
			case 18: { input.ReadMessage(Desc); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		/// <summary>
		/// Writes only fields that differ from their defaults; the same tests appear in
		/// CalcSerializedSize, and if one changes without the other, SerializedSize no longer
		/// matches the bytes written.
		/// </summary>
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			// Example: Mode = EStatusMain (6) writes tag byte 8 followed by varint 6, two bytes in
			// all; EStatusNone writes nothing.
			if (Mode != global::Msg.HelpTop.Types.Mode.EStatusNone) { output.WriteEnum (1, (int) Mode, Mode); }
			if (Desc != null) { output.WriteMessage (2, Desc); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			// Mirrors the Mode test in WriteTo; ComputeEnumSize counts the tag and the varint, 2
			// bytes for any value up to 127.
			if (Mode != global::Msg.HelpTop.Types.Mode.EStatusNone) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize (1, (int) Mode); }
			// ComputeMessageSize adds the tag, the length prefix and the nested message's own
			// size.
			if (Desc != null) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (2, Desc); }
			return size;
		}
		#endregion

		#region Status
		public bool IsActive {
			// Among the declared values, true for EStatusInitialize (1) through EStatusEnd (8), so
			// the ending states still count as active; only EStatusNone gives false.
			get { return Mode >= global::Msg.HelpTop.Types.Mode.EStatusInitialize; }
		}
		public bool IsMain {
			get { return Mode == global::Msg.HelpTop.Types.Mode.EStatusMain; }
		}
		public bool EnabledDesc {
			// Accepts 1 through 6, EStatusInitialize to EStatusMain; it turns false once Mode
			// reaches EStatusEndStart (7) or EStatusEnd (8), and also for EStatusNone.
			get { return Mode >= global::Msg.HelpTop.Types.Mode.EStatusInitialize && Mode <= global::Msg.HelpTop.Types.Mode.EStatusMain; }
		}
		#endregion
	} // Message HelpTop
	/// <summary>
	/// Carries Mode plus a position, display state and timer for a left and a right dial, as fields
	/// 1 to 7 in that order.
	/// </summary>
	public sealed class Kinko : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
		public static class Types {
			/// <summary>
			/// Order matters: IsActive tests Mode &gt; EStatusBoot and &lt; EStatusGameEnd, so only
			/// values 2 through 8 count as active; moving EStatusHelp past EStatusGameEnd, for
			/// instance, would make it inactive.
			/// </summary>
			public enum Mode {
				/// <summary>
				/// Zero value; WriteTo omits Mode in this state, and IsActive, IsMain and IsOpen
				/// all give false.
				/// </summary>
				EStatusNon = 0,
				///<summary>
				///ダイヤル起動
				///</summary>
				EStatusBoot = 1,
				///<summary>
				///データ読み込み待ち
				///</summary>
				EStatusLoading = 2,
				///<summary>
				///ゲーム開始(星地震終了後の画面を配信途中まで流す状態)
				///</summary>
				EStatusGameStart = 3,
				EStatusPlayStart = 4,
				///<summary>
				///プレイ中
				///</summary>
				EStatusPlaying = 5,
				///<summary>
				///終了
				///</summary>
				EStatusFailed = 6,
				///<summary>
				///真相解明
				///</summary>
				EStatusSucceed = 7,
				///<summary>
				///ヘルプ
				///</summary>
				EStatusHelp = 8,
				///<summary>
				///ゲーム終了
				///</summary>
				EStatusGameEnd = 9,
				///<summary>
				///破棄
				///</summary>
				EStatusDestroy = 10,
			}

			/// <summary>
			/// No status logic reads this enum; its zero value EDispStatusNon is what WriteTo omits
			/// for fields 3 and 6.
			/// </summary>
			public enum DispStatus {
				EDispStatusNon = 0,
				///<summary>
				///定位置
				///</summary>
				EDispStatusStop = 1,
				///<summary>
				///左方向へ回り続ける
				///</summary>
				EDispStatusLeft = 2,
				///<summary>
				///左方向へ回っている
				///</summary>
				EDispStatusShakeL = 3,
				///<summary>
				///左方向へ回転矢印(左回して入力している)を表示中
				///</summary>
				EDispStatusTurnedL = 4,
				///<summary>
				///右方向へ回り続ける
				///</summary>
				EDispStatusRight = 5,
				///<summary>
				///右方向へ回っている
				///</summary>
				EDispStatusShakeR = 6,
				///<summary>
				///右方向へ回転矢印(右回して入力している)を表示中
				///</summary>
				EDispStatusTurnedR = 7,
			}
		}
		#region Java variable names
		/// <summary>
		/// Read from tag 8 and written as field 1; the three status properties below all derive
		/// from it.
		/// </summary>
		public Kinko.Types.Mode Mode;
		///<summary>
		///左ダイヤルの位置
		///</summary>
		public int LeftDial;
		///<summary>
		///左ダイヤルの状態
		///</summary>
		public Kinko.Types.DispStatus LeftDialStatus;
		/// <summary>
		/// Tag 37 is field 4 (32) plus wire type 5, a fixed 4-byte float, so a nonzero timer always
		/// costs 5 bytes.
		/// </summary>
		public float LeftDialTimer;
		///<summary>
		///右のダイヤルの位置
		///</summary>
		public int RightDial;
		///<summary>
		///右ダイヤルの状態
		///</summary>
		public Kinko.Types.DispStatus RightDialStatus;
		/// <summary>
		/// Tag 61 is field 7 shifted left three bits (56) plus wire type 5.
		/// </summary>
		public float RightDialTimer;
		#endregion

		#region construct
		public Kinko() { }
		public static Kinko CreateInstance() {
			var result = new global::Msg.Kinko();
			result.Finish();
			return result;
		}
		public static Kinko CreateEmpty() {
			return new global::Msg.Kinko();
		}
		private static readonly Kinko defaultInstance = new global::Msg.Kinko();
		public static Kinko DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static Kinko ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static Kinko ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static Kinko ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		/// <summary>
		/// Varint tags 8, 16, 24, 40 and 48 are fields 1, 2, 3, 5 and 6; fixed32 tags 37 and 61 are
		/// the two timers.
		/// </summary>
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			case 8: { input.ReadEnum(ref Mode); break;}
			// Read as a signed varint; a negative position is accepted and stored as it comes.
			case 16: { input.ReadInt32(ref LeftDial); break;}
			case 24: { input.ReadEnum(ref LeftDialStatus); break;}
			case 37: { input.ReadFloat(ref LeftDialTimer); break;}
			case 40: { input.ReadInt32(ref RightDial); break;}
			case 48: { input.ReadEnum(ref RightDialStatus); break;}
			case 61: { input.ReadFloat(ref RightDialTimer); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		/// <summary>
		/// Each of the seven fields is written only when nonzero or not the zero enum value, so a
		/// Kinko with every field at its default writes no bytes.
		/// </summary>
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			if (Mode != global::Msg.Kinko.Types.Mode.EStatusNon) { output.WriteEnum (1, (int) Mode, Mode); }
			if (LeftDial != 0) { output.WriteInt32 (2, LeftDial); }
			if (LeftDialStatus != global::Msg.Kinko.Types.DispStatus.EDispStatusNon) { output.WriteEnum (3, (int) LeftDialStatus, LeftDialStatus); }
			// The test uses float equality, so negative zero compares equal to 0f and is omitted,
			// while NaN compares unequal and is written.
			if (LeftDialTimer != 0f) { output.WriteFloat (4, LeftDialTimer); }
			if (RightDial != 0) { output.WriteInt32 (5, RightDial); }
			if (RightDialStatus != global::Msg.Kinko.Types.DispStatus.EDispStatusNon) { output.WriteEnum (6, (int) RightDialStatus, RightDialStatus); }
			if (RightDialTimer != 0f) { output.WriteFloat (7, RightDialTimer); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		/// <summary>
		/// Worked example: Mode = EStatusPlaying (5), LeftDial = 3 and LeftDialTimer = 0.5 give 2 +
		/// 2 + 5 = 9 bytes, with all other fields at default adding nothing.
		/// </summary>
		private int CalcSerializedSize() {
			int size = 0;
			if (Mode != global::Msg.Kinko.Types.Mode.EStatusNon) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize (1, (int) Mode); }
			// A negative int32 is sign-extended to ten varint bytes, so LeftDial = -1 costs 11
			// bytes with its tag.
			if (LeftDial != 0) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (2, LeftDial); }
			if (LeftDialStatus != global::Msg.Kinko.Types.DispStatus.EDispStatusNon) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize (3, (int) LeftDialStatus); }
			if (LeftDialTimer != 0f) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize (4, LeftDialTimer); }
			if (RightDial != 0) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (5, RightDial); }
			if (RightDialStatus != global::Msg.Kinko.Types.DispStatus.EDispStatusNon) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize (6, (int) RightDialStatus); }
			if (RightDialTimer != 0f) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize (7, RightDialTimer); }
			return size;
		}
		#endregion

		#region Status
		public bool IsActive {
			// True only for EStatusLoading (2) through EStatusHelp (8); EStatusNon, EStatusBoot,
			// EStatusGameEnd and EStatusDestroy all give false.
			get { return Mode > global::Msg.Kinko.Types.Mode.EStatusBoot && Mode < global::Msg.Kinko.Types.Mode.EStatusGameEnd; }
		}
		public bool IsMain {
			// Narrower than IsActive: only EStatusPlaying, not the start, help or result states.
			get { return Mode == global::Msg.Kinko.Types.Mode.EStatusPlaying; }
		}
		public bool IsOpen {
			// True only in EStatusSucceed; EStatusFailed and every other state give false.
			get { return Mode == global::Msg.Kinko.Types.Mode.EStatusSucceed; }
		}
		#endregion
	} // Message Kinko
	/// <summary>
	/// Carries only a Mode; its two status properties are the sole logic beyond parsing and
	/// writing.
	/// </summary>
	public sealed class TrialBadend : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
		public static class Types {
			/// <summary>
			///ゲームモード
			/// </summary>
			public enum Mode {
				/// <summary>
				/// Zero is omitted by WriteTo; it and EStatusInitialize are the only declared
				/// values IsActive rejects.
				/// </summary>
				EStatusNone = 0,
				EStatusInitialize = 1,
				EStatusWaitFlashLoad = 2,
				EStatusStart = 3,
				EStatusStartWait = 4,
				EStatusMain = 5,
				EStatusMainEndWait = 6,
				/// <summary>
				/// IsMain accepts this value and EStatusMain, but not the end-wait states nor
				/// EStatusSub.
				/// </summary>
				EStatusMain2 = 7,
				EStatusMain2EndWait = 8,
				EStatusSub = 9,
				EStatusSubEndWait = 10,
			}
		}
		#region Java variable names
		/// <summary>
		/// Starts at EStatusNone; only tag 8 changes it during MergeFrom.
		/// </summary>
		public TrialBadend.Types.Mode Mode;
		#endregion

		#region construct
		public TrialBadend() { }
		public static TrialBadend CreateInstance() {
			var result = new global::Msg.TrialBadend();
			result.Finish();
			return result;
		}
		public static TrialBadend CreateEmpty() {
			return new global::Msg.TrialBadend();
		}
		private static readonly TrialBadend defaultInstance = new global::Msg.TrialBadend();
		public static TrialBadend DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static TrialBadend ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static TrialBadend ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static TrialBadend ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// Field 1 as a varint; every other tag goes to the default branch, so input holding
			// only unknown fields leaves Mode unchanged.
			case 8: { input.ReadEnum(ref Mode); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			// Example: Mode = EStatusSubEndWait (10) writes tag 8 and varint 10, two bytes.
			if (Mode != global::Msg.TrialBadend.Types.Mode.EStatusNone) { output.WriteEnum (1, (int) Mode, Mode); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if (Mode != global::Msg.TrialBadend.Types.Mode.EStatusNone) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize (1, (int) Mode); }
			return size;
		}
		#endregion

		#region Status
		public bool IsActive {
			// True from EStatusWaitFlashLoad (2) through EStatusSubEndWait (10); EStatusNone and
			// EStatusInitialize give false.
			get { return Mode > global::Msg.TrialBadend.Types.Mode.EStatusInitialize; }
		}
		public bool IsMain {
			// Only the two main states count; EStatusSub (9), for example, is active but not main.
			get { return Mode == global::Msg.TrialBadend.Types.Mode.EStatusMain || Mode == global::Msg.TrialBadend.Types.Mode.EStatusMain2; }
		}
		#endregion
	} // Message TrialBadend
	/// <summary>
	/// Implements IStateMachineProto but not IInputProto, unlike the three classes above; its only
	/// field is Mode.
	/// </summary>
	public sealed class Movie : Google.ProtocolBuffers.Message, IStateMachineProto {
		public static class Types {
			/// <summary>
			///状態
			/// </summary>
			public enum Mode {
				/// <summary>
				/// Zero is both the idle state and the value WriteTo omits, so an idle Movie writes
				/// no bytes.
				/// </summary>
				SttIdle = 0,
				SttLoading = 1,
				SttLoadend = 2,
				SttPlaying = 3,
				SttStopping = 4,
				SttPlayend = 5,
			}
		}
		#region Java variable names
		/// <summary>
		/// Starts at SttIdle; tag 8 is the only tag MergeFrom assigns to it.
		/// </summary>
		public Movie.Types.Mode Mode;
		#endregion

		#region construct
		public Movie() { }
		public static Movie CreateInstance() {
			var result = new global::Msg.Movie();
			result.Finish();
			return result;
		}
		public static Movie CreateEmpty() {
			return new global::Msg.Movie();
		}
		private static readonly Movie defaultInstance = new global::Msg.Movie();
		public static Movie DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static Movie ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static Movie ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static Movie ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// A later tag 8 in the same input replaces an earlier one.
			case 8: { input.ReadEnum(ref Mode); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			// Example: SttPlaying (3) writes two bytes, tag 8 then 3.
			if (Mode != global::Msg.Movie.Types.Mode.SttIdle) { output.WriteEnum (1, (int) Mode, Mode); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if (Mode != global::Msg.Movie.Types.Mode.SttIdle) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize (1, (int) Mode); }
			return size;
		}
		#endregion

		#region Status
		public bool IsActive {
			// True for SttLoading, SttLoadend and SttPlaying (1 to 3); SttStopping and SttPlayend
			// lie outside the range and give false, as does SttIdle.
			get { return Mode >= global::Msg.Movie.Types.Mode.SttLoading && Mode <= global::Msg.Movie.Types.Mode.SttPlaying; }
		}
		#endregion
	} // Message Movie
}

namespace Msg { // dsCommon.proto
	/// <summary>
	/// Vector2
	/// </summary>
	public sealed class DrsVector2 : Google.ProtocolBuffers.Message {
		#region Java variable names
		/// <summary>
		/// X and Y travel as fixed32 floats under tags 13 and 21, fields 1 and 2 with wire type 5;
		/// each costs 5 bytes when nonzero.
		/// </summary>
		public float X;
		public float Y;
		/// <summary>
		/// Formats with the current culture, so X = 1.5 and Y = -2 give "1.5, -2" where the decimal
		/// separator is a point.
		/// </summary>
		public override string ToString() {
			return string.Format("{0}, {1}", X, Y);
		}
		#endregion

		#region construct
		public DrsVector2() { }
		public static DrsVector2 CreateInstance() {
			var result = new global::Msg.DrsVector2();
			result.Finish();
			return result;
		}
		public static DrsVector2 CreateEmpty() {
			return new global::Msg.DrsVector2();
		}
		private static readonly DrsVector2 defaultInstance = new global::Msg.DrsVector2();
		public static DrsVector2 DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static DrsVector2 ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static DrsVector2 ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static DrsVector2 ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// Tag 13 is field 1 (8) plus wire type 5; field 1 sent as a varint would carry tag 8,
			// which has no case and is skipped.
			case 13: { input.ReadFloat(ref X); break;}
			case 21: { input.ReadFloat(ref Y); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			// A vector of (0, 0) writes nothing, and parsing that empty input yields (0, 0) again.
			if (X != 0f) { output.WriteFloat (1, X); }
			if (Y != 0f) { output.WriteFloat (2, Y); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		/// <summary>
		/// Worked example: X = 1 and Y = 0 give 5 bytes, since only X is counted.
		/// </summary>
		private int CalcSerializedSize() {
			int size = 0;
			if (X != 0f) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize (1, X); }
			if (Y != 0f) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize (2, Y); }
			return size;
		}
		#endregion
	} // Message DrsVector2
	/// <summary>
	/// Vector3
	/// </summary>
	public sealed class DrsVector3 : Google.ProtocolBuffers.Message {
		#region Java variable names
		/// <summary>
		/// Three fixed32 floats, fields 1 to 3, read from tags 13, 21 and 29.
		/// </summary>
		public float X;
		public float Y;
		public float Z;
		#endregion

		#region construct
		public DrsVector3() { }
		public static DrsVector3 CreateInstance() {
			var result = new global::Msg.DrsVector3();
			result.Finish();
			return result;
		}
		public static DrsVector3 CreateEmpty() {
			return new global::Msg.DrsVector3();
		}
		private static readonly DrsVector3 defaultInstance = new global::Msg.DrsVector3();
		public static DrsVector3 DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static DrsVector3 ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static DrsVector3 ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static DrsVector3 ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			case 13: { input.ReadFloat(ref X); break;}
			case 21: { input.ReadFloat(ref Y); break;}
			// Tag 29 is field 3 (24) plus wire type 5.
			case 29: { input.ReadFloat(ref Z); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		/// <summary>
		/// Writes in field order X, Y, Z, each only when nonzero.
		/// </summary>
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			if (X != 0f) { output.WriteFloat (1, X); }
			if (Y != 0f) { output.WriteFloat (2, Y); }
			if (Z != 0f) { output.WriteFloat (3, Z); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if (X != 0f) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize (1, X); }
			if (Y != 0f) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize (2, Y); }
			// With all three components nonzero the total is 15 bytes.
			if (Z != 0f) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize (3, Z); }
			return size;
		}
		#endregion
	} // Message DrsVector3
	/// <summary>
	/// Matrix4
	/// </summary>
	public sealed class DrsMatrix4 : Google.ProtocolBuffers.Message {
		#region Java variable names
		/// <summary>
		/// Entries are kept as a flat list in the order read; this class places no limit on their
		/// count.
		/// </summary>
		public global::System.Collections.Generic.List<float> Val = new global::System.Collections.Generic.List<float> ();
		#endregion

		#region construct
		public DrsMatrix4() { }
		public static DrsMatrix4 CreateInstance() {
			var result = new global::Msg.DrsMatrix4();
			result.Finish();
			return result;
		}
		public static DrsMatrix4 CreateEmpty() {
			return new global::Msg.DrsMatrix4();
		}
		private static readonly DrsMatrix4 defaultInstance = new global::Msg.DrsMatrix4();
		public static DrsMatrix4 DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static DrsMatrix4 ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static DrsMatrix4 ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static DrsMatrix4 ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// Tag 10 is field 1 with wire type 2, the packed form, and tag 13 is field 1 as a
			// single fixed32 float; both go to ReadFloatArray together with the tag.
			case 10:
			case 13: {
				// The public field can be set to null, so the list is recreated first; values are
				// then read into that same list rather than a new one.
				if (Val == null) Val = new global::System.Collections.Generic.List<float>();
				input.ReadFloatArray(tag, Val);
				break;
			}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			// A null list writes nothing.
			if (Val != null) { output.WriteFloatArray (1, Val); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			// Counts each entry on its own at 5 bytes, a one-byte tag plus four float bytes, so
			// sixteen entries give 80; an empty or null list gives 0.
			if (Val != null) { foreach (var val in Val) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize (1, val); } }
			return size;
		}
		#endregion
	} // Message DrsMatrix4
	/// <summary>
	/// Color
	/// </summary>
	public sealed class DrsColor : Google.ProtocolBuffers.Message {
		#region Java variable names
		/// <summary>
		/// Channels are plain ints with no range check here; a value above 127 needs two varint
		/// bytes, so R = 255 costs 3 bytes with its tag.
		/// </summary>
		public int R;
		public int G;
		public int B;
		public int A;
		#endregion

		#region construct
		public DrsColor() { }
		public static DrsColor CreateInstance() {
			var result = new global::Msg.DrsColor();
			result.Finish();
			return result;
		}
		public static DrsColor CreateEmpty() {
			return new global::Msg.DrsColor();
		}
		private static readonly DrsColor defaultInstance = new global::Msg.DrsColor();
		public static DrsColor DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static DrsColor ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static DrsColor ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static DrsColor ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// Tags 8, 16, 24 and 32 are fields 1 to 4 as varints, for R, G, B and A in that order.
			case 8: { input.ReadInt32(ref R); break;}
			case 16: { input.ReadInt32(ref G); break;}
			case 24: { input.ReadInt32(ref B); break;}
			case 32: { input.ReadInt32(ref A); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			// A color with all four channels at 0 writes nothing, and parsing that gives all zeros
			// again.
			if (R != 0) { output.WriteInt32 (1, R); }
			if (G != 0) { output.WriteInt32 (2, G); }
			if (B != 0) { output.WriteInt32 (3, B); }
			if (A != 0) { output.WriteInt32 (4, A); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if (R != 0) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (1, R); }
			if (G != 0) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (2, G); }
			if (B != 0) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (3, B); }
			// As with other int32 fields, a negative channel costs 11 bytes, since it sign-extends
			// to a ten-byte varint.
			if (A != 0) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (4, A); }
			return size;
		}
		#endregion
	} // Message DrsColor
	/// <summary>
	/// Carries one reason string as field 1; TerminateRequest below has the same layout and parser.
	/// </summary>
	public sealed class RuntimeError : Google.ProtocolBuffers.Message {
		#region Java variable names
		/// <summary>
		///理由
		/// </summary>
		public string Reason = "";
		#endregion

		#region construct
		public RuntimeError() { }
		public static RuntimeError CreateInstance() {
			var result = new global::Msg.RuntimeError();
			result.Finish();
			return result;
		}
		public static RuntimeError CreateEmpty() {
			return new global::Msg.RuntimeError();
		}
		private static readonly RuntimeError defaultInstance = new global::Msg.RuntimeError();
		public static RuntimeError DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static RuntimeError ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static RuntimeError ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static RuntimeError ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// Tag 10 is field 1 with wire type 2; the string is length-prefixed on the wire and
			// replaces any earlier value.
			case 10: { input.ReadString(ref Reason); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			// An unchanged Reason writes nothing, and input without field 1 parses back to that
			// same unchanged state.
			if (Reason != "") { output.WriteString (1, Reason); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			// ComputeStringSize counts the tag, the length prefix and the UTF-8 bytes, so a
			// three-character ASCII reason costs 5 bytes.
			if (Reason != "") { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize (1, Reason); }
			return size;
		}
		#endregion
	} // Message RuntimeError
	/// <summary>
	/// Same shape as RuntimeError: one reason string as field 1, read from tag 10 and written only
	/// when changed from its initial value.
	/// </summary>
	public sealed class TerminateRequest : Google.ProtocolBuffers.Message {
		#region Java variable names
		/// <summary>
		///理由
		/// </summary>
		public string Reason = "";
		#endregion

		#region construct
		public TerminateRequest() { }
		public static TerminateRequest CreateInstance() {
			var result = new global::Msg.TerminateRequest();
			result.Finish();
			return result;
		}
		public static TerminateRequest CreateEmpty() {
			return new global::Msg.TerminateRequest();
		}
		private static readonly TerminateRequest defaultInstance = new global::Msg.TerminateRequest();
		public static TerminateRequest DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static TerminateRequest ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static TerminateRequest ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static TerminateRequest ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// If field 1 appears more than once, the last value read is kept.
			case 10: { input.ReadString(ref Reason); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			if (Reason != "") { output.WriteString (1, Reason); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if (Reason != "") { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize (1, Reason); }
			return size;
		}
		#endregion
	} // Message TerminateRequest
	/// <summary>
	/// Carries one integer, WaitType, as field 1; this class gives its values no meaning.
	/// </summary>
	public sealed class Wait : Google.ProtocolBuffers.Message {
		#region Java variable names
		/// <summary>
		/// Starts at 0, which WriteTo omits, so after parsing a zero WaitType cannot be told apart
		/// from an absent one.
		/// </summary>
		public int WaitType;
		#endregion

		#region construct
		public Wait() { }
		public static Wait CreateInstance() {
			var result = new global::Msg.Wait();
			result.Finish();
			return result;
		}
		public static Wait CreateEmpty() {
			return new global::Msg.Wait();
		}
		private static readonly Wait defaultInstance = new global::Msg.Wait();
		public static Wait DefaultInstance
		{
			get{ return defaultInstance; }
		}
		#endregion

		#region Methods
		public override void Init() {
		}
		public override void Finish() {
		}
		#endregion

		#region Parse
		public static Wait ParseFrom(byte[] data) {
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}
		public static Wait ParseFrom(global::System.IO.Stream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		public static Wait ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge
		public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
		
		uint tag;
		while (input.ReadTag (out tag)) {
			switch (tag) {
			case 0:
				throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();

			default: {
				if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
					return;
				}
				input.SkipField ();
				break;
			}
			// Tag 8 is field 1 as a varint.
			case 8: { input.ReadInt32(ref WaitType); break;}
			}
		}
		} // MergeFrom
		#endregion

		#region Serialize
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
		
			if (WaitType != 0) { output.WriteInt32 (1, WaitType); }
		}
		#endregion

		#region Size
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			// Example: WaitType = 2 costs 2 bytes, and 300 costs 3 because it needs two varint
			// bytes.
			if (WaitType != 0) { size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (1, WaitType); }
			return size;
		}
		#endregion
	} // Message Wait
}
