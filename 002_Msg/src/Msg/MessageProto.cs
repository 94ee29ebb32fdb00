/*
 * Defines three protocol buffer messages for game state: a slot machine, a catch game and a dig
 * game. Each holds two int fields and a repeated list of a nested message type. The static
 * ParseFrom overloads build a fresh instance through CreateInstance and hand the input to
 * MergeFrom. MergeFrom loops over wire tags and dispatches on the combined field number and wire
 * type. WriteTo emits only fields that differ from their default, in field-number order, and
 * SerializedSize recomputes the byte count under the same skip rules. Nested lists are read
 * through the library's ReadMessageArray, with the element type's CreateInstance passed as the
 * factory.
 */
namespace Msg
{
	/// <summary>
	/// Wire layout: field 1 is State, field 2 is GameState, both int32 varints, and field 3 is the
	/// repeated Sprite message.
	/// </summary>
	public sealed class SlotMachineInfo : global::Google.ProtocolBuffers.Message
	{
		public int State;
		public int GameState;
		/// <summary>
		/// Starts as an empty list rather than null, so WriteTo and the size loop run over zero
		/// elements, and MergeFrom appends to it.
		/// </summary>
		public global::System.Collections.Generic.List<SlotMachineInfo.Types.SlotMachineSprite> Sprite = new global::System.Collections.Generic.List<SlotMachineInfo.Types.SlotMachineSprite>();

		public SlotMachineInfo() {}

		/// <summary>
		/// Unlike CreateEmpty, this runs Finish on the new object; Finish has an empty body here,
		/// so both factories currently produce equal objects.
		/// </summary>
		public static SlotMachineInfo CreateInstance() { var result = new SlotMachineInfo(); result.Finish(); return result; }
		public override void Init() {
		}

		public override void Finish() {
		}
	
		public static SlotMachineInfo CreateEmpty()
		{
			return new SlotMachineInfo();
		}

		/// <summary>
		/// One static object shared by every caller; its fields and list are public, so any change
		/// made through DefaultInstance is seen everywhere it is read.
		/// </summary>
		public static SlotMachineInfo DefaultInstance { get { return defaultInstance; } }
		private static readonly SlotMachineInfo defaultInstance = new SlotMachineInfo();


		/// <summary>
		/// Starts from a fresh instance, so the lists are empty and nothing from an earlier parse
		/// is merged into the result.
		/// </summary>
		public static SlotMachineInfo ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static SlotMachineInfo ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static SlotMachineInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		/// <summary>
		/// Reads tags until ReadTag reports no more input. Scalar fields are overwritten, so the
		/// last occurrence wins, while list fields are appended to, so calling MergeFrom twice on
		/// one object accumulates elements.
		/// </summary>
		public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input)
		{
			uint tag = 0;
			while (input.ReadTag(ref tag)) {
				switch (tag) {
					case 0: {
						// A tag of 0 is never valid because field numbers start at 1, so the
						// stream is treated as corrupt.
						throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
					}
					default: {
						// An end-group tag ends this message's data and returns control to the
						// enclosing reader. Any other unknown tag is skipped, so fields this type
						// does not declare are tolerated and dropped.
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// A tag is the field number shifted left by 3, ORed with the wire type: 8 is
					// (1 << 3) | 0, field 1 as a varint.
					case 8: {
						input.ReadInt32(ref this.State);
						break;
					}
					case 16: {
						input.ReadInt32(ref this.GameState);
						break;
					}
					// 26 is (3 << 3) | 2, field 3 length-delimited; each occurrence adds one
					// Sprite element.
					case 26: {
						// Recreates the list if a caller set it to null, so parsing can still
						// append.
						if (Sprite == null) {
							Sprite = new global::System.Collections.Generic.List<global::Msg.SlotMachineInfo.Types.SlotMachineSprite>();
						}
						input.ReadMessageArray(tag, Sprite, global::Msg.SlotMachineInfo.Types.SlotMachineSprite.CreateInstance);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Zero values are not written, which a reader cannot tell apart from an unset field. For
		/// example, State = 5 and GameState = 0 encode as just the two bytes 0x08 0x05.
		/// </summary>
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
			if (State != 0) {
				output.WriteInt32(1, State);
			}
			if (GameState != 0) {
				output.WriteInt32(2, GameState);
			}
			if (Sprite != null) {
				output.WriteMessageArray(3, Sprite);
			}
		}

		/// <summary>
		/// Not cached: every read walks all fields and every list element again.
		/// </summary>
		public override int SerializedSize {
			get {
				return CalcSerializedSize();
			}
		}

		private int CalcSerializedSize() {
			int size = 0;
			if (State != 0) {
				// A negative int32 is sign-extended to a 10-byte varint, so State = -1 costs 11
				// bytes including the tag, while State = 5 costs 2.
				size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, State);
			}
			if (GameState != 0) {
				size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GameState);
			}
			if (Sprite != null) {
				foreach (global::Msg.SlotMachineInfo.Types.SlotMachineSprite element in Sprite) {
					// Each element counts its own tag, a length prefix and its body size, and the
					// body size comes from that element's own SerializedSize.
					size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, element);
				}
			}
			return size;
		}

		#region Nested types
		public static class Types {
			public sealed class SlotMachineSprite : global::Google.ProtocolBuffers.Message
			{
				/// <summary>
				/// Wire layout: 1 SortOrder, 2 Color, 3 Enable, 4 SrdPath, 5 FilePath, 6 Pos as
				/// repeated float.
				/// </summary>
				public int SortOrder;
				public int Color;
				public bool Enable;
				/// <summary>
				/// Strings default to "" so the != "" checks in WriteTo and the size calculation
				/// skip them until a value is assigned.
				/// </summary>
				public string SrdPath = "";
				public string FilePath = "";
				public global::System.Collections.Generic.List<float> Pos = new global::System.Collections.Generic.List<float>();

				public SlotMachineSprite() {}

				public static SlotMachineSprite CreateInstance() { var result = new SlotMachineSprite(); result.Finish(); return result; }
				public override void Init() {
				}

				public override void Finish() {
				}
			
				public static SlotMachineSprite CreateEmpty()
				{
					return new SlotMachineSprite();
				}

				public static SlotMachineSprite DefaultInstance { get { return defaultInstance; } }
				private static readonly SlotMachineSprite defaultInstance = new SlotMachineSprite();


				public static SlotMachineSprite ParseFrom(byte[] data)
				{
					var result = CreateInstance();
					result.MergeFrom(data);
					return result;
				}

				public static SlotMachineSprite ParseFrom(global::System.IO.Stream input)
				{
					var result = CreateInstance();
					result.MergeFrom(input);
					return result;
				}

				public static SlotMachineSprite ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
				{
					var result = CreateInstance();
					result.MergeFrom(input);
					return result;
				}

				public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input)
				{
					uint tag = 0;
					while (input.ReadTag(ref tag)) {
						switch (tag) {
							case 0: {
								throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
							}
							default: {
								if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
									return;
								}
								input.SkipField ();
								break;
							}
							case 8: {
								input.ReadInt32(ref this.SortOrder);
								break;
							}
							case 16: {
								input.ReadInt32(ref this.Color);
								break;
							}
							// 24 is (3 << 3) | 0: a bool travels as a varint, 0 or 1.
							case 24: {
								input.ReadBool(ref this.Enable);
								break;
							}
							// 34 is (4 << 3) | 2, a length-delimited UTF-8 string.
							case 34: {
								input.ReadString(ref this.SrdPath);
								break;
							}
							case 42: {
								input.ReadString(ref this.FilePath);
								break;
							}
							// 50 is (6 << 3) | 2, a packed block of floats, and 53 is (6 << 3) |
							// 5, a single 4-byte float. Both forms are accepted and appended to
							// Pos in the order they are read.
							case 50:
							case 53: {
								if (Pos == null) {
									Pos = new global::System.Collections.Generic.List<float>();
								}
								input.ReadFloatArray(tag, Pos);
								break;
							}
						}
					}
				}

				public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
					if (SortOrder != 0) {
						output.WriteInt32(1, SortOrder);
					}
					if (Color != 0) {
						output.WriteInt32(2, Color);
					}
					// Enable = false is the default and is omitted, so only true ever reaches the
					// wire.
					if (Enable) {
						output.WriteBool(3, Enable);
					}
					// An empty path is omitted and reads back as "", so empty and absent cannot be
					// told apart.
					if (SrdPath != "") {
						output.WriteString(4, SrdPath);
					}
					if (FilePath != "") {
						output.WriteString(5, FilePath);
					}
					// A non-null but empty Pos still goes to WriteFloatArray; the size calculation
					// counts 0 bytes for it.
					if (Pos != null) {
						output.WriteFloatArray(6, Pos);
					}
				}

				public override int SerializedSize {
					get {
						return CalcSerializedSize();
					}
				}

				private int CalcSerializedSize() {
					int size = 0;
					if (SortOrder != 0) {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SortOrder);
					}
					if (Color != 0) {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Color);
					}
					if (Enable) {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, Enable);
					}
					if (SrdPath != "") {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, SrdPath);
					}
					if (FilePath != "") {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, FilePath);
					}
					if (Pos != null) {
						// Counts each float as its own tagged entry of 1 tag byte plus 4 data
						// bytes, so three elements add 15 bytes.
						foreach (float element in Pos) {
							size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(6, element);
						}
					}
					return size;
				}
			}
		}
		#endregion
	}

	public sealed partial class CatchGameInfo : global::Google.ProtocolBuffers.Message
	{
		/// <summary>
		/// Same layout as SlotMachineInfo: field 1 State, field 2 GameState, with field 3 carrying
		/// the repeated Model list instead of sprites.
		/// </summary>
		public int State;
		public int GameState;
		public global::System.Collections.Generic.List<CatchGameInfo.Types.CatchGameModel> Model = new global::System.Collections.Generic.List<CatchGameInfo.Types.CatchGameModel>();

		public CatchGameInfo() {}

		public static CatchGameInfo CreateInstance() { var result = new CatchGameInfo(); result.Finish(); return result; }
		public override void Init() {
		}

		public override void Finish() {
		}
	
		public static CatchGameInfo CreateEmpty()
		{
			return new CatchGameInfo();
		}

		public static CatchGameInfo DefaultInstance { get { return defaultInstance; } }
		private static readonly CatchGameInfo defaultInstance = new CatchGameInfo();


		public static CatchGameInfo ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static CatchGameInfo ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static CatchGameInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		/// <summary>
		/// Same loop as the other messages; calling it on an object that already holds models
		/// appends the new ones after them.
		/// </summary>
		public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input)
		{
			uint tag = 0;
			while (input.ReadTag(ref tag)) {
				switch (tag) {
					case 0: {
						throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
					}
					default: {
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					case 8: {
						input.ReadInt32(ref this.State);
						break;
					}
					case 16: {
						input.ReadInt32(ref this.GameState);
						break;
					}
					case 26: {
						if (Model == null) {
							Model = new global::System.Collections.Generic.List<global::Msg.CatchGameInfo.Types.CatchGameModel>();
						}
						// Each tag-26 occurrence becomes one CatchGameModel built by its
						// CreateInstance factory.
						input.ReadMessageArray(tag, Model, global::Msg.CatchGameInfo.Types.CatchGameModel.CreateInstance);
						break;
					}
				}
			}
		}
		
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
			if (State != 0) {
				output.WriteInt32(1, State);
			}
			if (GameState != 0) {
				output.WriteInt32(2, GameState);
			}
			if (Model != null) {
				// Writes the Model list under field 3; the null check lets a caller clear the
				// field by setting Model to null.
				output.WriteMessageArray(3, Model);
			}
		}

		public override int SerializedSize {
			get {
				return CalcSerializedSize();
			}
		}

		private int CalcSerializedSize() {
			int size = 0;
			if (State != 0) {
				size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, State);
			}
			if (GameState != 0) {
				size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GameState);
			}
			if (Model != null) {
				foreach (global::Msg.CatchGameInfo.Types.CatchGameModel element in Model) {
					size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, element);
				}
			}
			return size;
		}

		#region Nested types
		public static class Types {
			public sealed class CatchGameModel : global::Google.ProtocolBuffers.Message
			{
				/// <summary>
				/// Field numbers do not follow declaration order: 1 State, 2 Enable, 3 ModelPath, 4
				/// AnimationName, 5 AnimationMode, 6 AnimationSpeed, 7 ModelMatrix.
				/// </summary>
				public int State;
				public bool Enable;
				public int AnimationMode;
				public float AnimationSpeed;
				public string ModelPath = "";
				public string AnimationName = "";
				public global::System.Collections.Generic.List<global::Msg.DrsMatrix4> ModelMatrix = new global::System.Collections.Generic.List<global::Msg.DrsMatrix4>();

				public CatchGameModel() {}

				public static CatchGameModel CreateInstance() { var result = new CatchGameModel(); result.Finish(); return result; }
				public override void Init() {
				}

				public override void Finish() {
				}
			
				public static CatchGameModel CreateEmpty()
				{
					return new CatchGameModel();
				}

				public static CatchGameModel DefaultInstance { get { return defaultInstance; } }
				private static readonly CatchGameModel defaultInstance = new CatchGameModel();


				public static CatchGameModel ParseFrom(byte[] data)
				{
					var result = CreateInstance();
					result.MergeFrom(data);
					return result;
				}

				public static CatchGameModel ParseFrom(global::System.IO.Stream input)
				{
					var result = CreateInstance();
					result.MergeFrom(input);
					return result;
				}

				public static CatchGameModel ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
				{
					var result = CreateInstance();
					result.MergeFrom(input);
					return result;
				}

				public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input)
				{
					uint tag = 0;
					while (input.ReadTag(ref tag)) {
						switch (tag) {
							case 0: {
								throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
							}
							default: {
								if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
									return;
								}
								input.SkipField ();
								break;
							}
							case 8: {
								input.ReadInt32(ref this.State);
								break;
							}
							// Tag 16 here is field 2 read as a bool. The same tag value means an
							// int in the parent types, because a tag encodes only the number and
							// the varint type.
							case 16: {
								input.ReadBool(ref this.Enable);
								break;
							}
							case 26: {
								input.ReadString(ref this.ModelPath);
								break;
							}
							case 34: {
								input.ReadString(ref this.AnimationName);
								break;
							}
							// 40 is (5 << 3) | 0, so AnimationMode arrives after the two strings
							// even though it is declared before them.
							case 40: {
								input.ReadInt32(ref this.AnimationMode);
								break;
							}
							// 53 is (6 << 3) | 5, a fixed 4-byte float. Unlike Pos in
							// SlotMachineSprite, there is no case for a packed form because this
							// field is a single value.
							case 53: {
								input.ReadFloat(ref this.AnimationSpeed);
								break;
							}
							// 58 is (7 << 3) | 2; each occurrence appends one matrix parsed by the
							// matrix type's own factory.
							case 58: {
								if (ModelMatrix == null) {
									ModelMatrix = new global::System.Collections.Generic.List<global::Msg.DrsMatrix4>();
								}
								input.ReadMessageArray(tag, ModelMatrix, global::Msg.DrsMatrix4.CreateInstance);
								break;
							}
						}
					}
				}

				/// <summary>
				/// Writes fields in field-number order, not declaration order, so AnimationMode (5)
				/// follows AnimationName (4).
				/// </summary>
				public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
					if (State != 0) {
						output.WriteInt32(1, State);
					}
					if (Enable) {
						output.WriteBool(2, Enable);
					}
					if (ModelPath != "") {
						output.WriteString(3, ModelPath);
					}
					if (AnimationName != "") {
						output.WriteString(4, AnimationName);
					}
					if (AnimationMode != 0) {
						output.WriteInt32(5, AnimationMode);
					}
					// Because -0f == 0f is true in C#, negative zero is omitted like zero. NaN
					// compares unequal to 0f and is written.
					if (AnimationSpeed != 0f) {
						output.WriteFloat(6, AnimationSpeed);
					}
					if (ModelMatrix != null) {
						output.WriteMessageArray(7, ModelMatrix);
					}
				}

				public override int SerializedSize {
					get {
						return CalcSerializedSize();
					}
				}

				private int CalcSerializedSize() {
					int size = 0;
					if (State != 0) {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, State);
					}
					if (Enable) {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, Enable);
					}
					if (ModelPath != "") {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, ModelPath);
					}
					if (AnimationName != "") {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, AnimationName);
					}
					if (AnimationMode != 0) {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, AnimationMode);
					}
					if (AnimationSpeed != 0f) {
						// Always 5 bytes when present: 1 tag byte plus 4 for the fixed32 float.
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(6, AnimationSpeed);
					}
					if (ModelMatrix != null) {
						foreach (global::Msg.DrsMatrix4 element in ModelMatrix) {
							size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, element);
						}
					}
					return size;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Field 1 State, field 2 GameState, and field 3 the repeated Image list.
	/// </summary>
	public sealed class DigGameInfo : global::Google.ProtocolBuffers.Message
	{
		public int State;
		public int GameState;
		public global::System.Collections.Generic.List<DigGameInfo.Types.DigGameImageInfo> Image = new global::System.Collections.Generic.List<DigGameInfo.Types.DigGameImageInfo>();

		public DigGameInfo() {}

		public static DigGameInfo CreateInstance() { var result = new DigGameInfo(); result.Finish(); return result; }
		public override void Init() {
		}

		public override void Finish() {
		}
	
		public static DigGameInfo CreateEmpty()
		{
			return new DigGameInfo();
		}

		public static DigGameInfo DefaultInstance { get { return defaultInstance; } }
		private static readonly DigGameInfo defaultInstance = new DigGameInfo();


		public static DigGameInfo ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static DigGameInfo ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static DigGameInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input)
		{
			uint tag = 0;
			while (input.ReadTag(ref tag)) {
				switch (tag) {
					case 0: {
						throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
					}
					default: {
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					case 8: {
						input.ReadInt32(ref this.State);
						break;
					}
					case 16: {
						input.ReadInt32(ref this.GameState);
						break;
					}
					case 26: {
						if (Image == null) {
							Image = new global::System.Collections.Generic.List<global::Msg.DigGameInfo.Types.DigGameImageInfo>();
						}
						// Each tag-26 occurrence becomes one DigGameImageInfo; the list keeps wire
						// order.
						input.ReadMessageArray(tag, Image, global::Msg.DigGameInfo.Types.DigGameImageInfo.CreateInstance);
						break;
					}
				}
			}
		}
		
		public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
			if (State != 0) {
				output.WriteInt32(1, State);
			}
			if (GameState != 0) {
				output.WriteInt32(2, GameState);
			}
			if (Image != null) {
				// An element whose Status is 0 still counts toward the list, but its body encodes
				// as zero bytes.
				output.WriteMessageArray(3, Image);
			}
		}

		public override int SerializedSize {
			get {
				return CalcSerializedSize();
			}
		}

		private int CalcSerializedSize() {
			int size = 0;
			if (State != 0) {
				size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, State);
			}
			if (GameState != 0) {
				size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GameState);
			}
			if (Image != null) {
				// A zero-Status element still costs 2 bytes: the tag 0x1A plus a length prefix of
				// 0.
				foreach (global::Msg.DigGameInfo.Types.DigGameImageInfo element in Image) {
					size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, element);
				}
			}
			return size;
		}

		#region Nested types
		public static class Types {
			/// <summary>
			/// Carries one int32, Status, as field 1; every other tag it meets is skipped.
			/// </summary>
			public sealed class DigGameImageInfo : global::Google.ProtocolBuffers.Message
			{
				public int Status;

				public DigGameImageInfo() {}

				public static DigGameImageInfo CreateInstance() { var result = new DigGameImageInfo(); result.Finish(); return result; }
				public override void Init() {
				}

				public override void Finish() {
				}
			
				public static DigGameImageInfo CreateEmpty()
				{
					return new DigGameImageInfo();
				}

				public static DigGameImageInfo DefaultInstance { get { return defaultInstance; } }
				private static readonly DigGameImageInfo defaultInstance = new DigGameImageInfo();


				public static DigGameImageInfo ParseFrom(byte[] data)
				{
					var result = CreateInstance();
					result.MergeFrom(data);
					return result;
				}

				public static DigGameImageInfo ParseFrom(global::System.IO.Stream input)
				{
					var result = CreateInstance();
					result.MergeFrom(input);
					return result;
				}

				public static DigGameImageInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
				{
					var result = CreateInstance();
					result.MergeFrom(input);
					return result;
				}

				public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input)
				{
					uint tag = 0;
					while (input.ReadTag(ref tag)) {
						switch (tag) {
							case 0: {
								throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
							}
							default: {
								if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
									return;
								}
								input.SkipField ();
								break;
							}
							// The only known tag, (1 << 3) | 0; a repeated Status tag overwrites
							// the earlier value.
							case 8: {
								input.ReadInt32(ref this.Status);
								break;
							}
						}
					}
				}

				/// <summary>
				/// With Status = 0 nothing is written and the message body is empty.
				/// </summary>
				public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
					if (Status != 0) {
						output.WriteInt32(1, Status);
					}
				}

				public override int SerializedSize {
					get {
						return CalcSerializedSize();
					}
				}

				private int CalcSerializedSize() {
					int size = 0;
					// Status = 3 gives 2 bytes here (tag plus one varint byte), and a negative
					// Status gives 11.
					if (Status != 0) {
						size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Status);
					}
					return size;
				}
			}
		}
		#endregion
	}
}
