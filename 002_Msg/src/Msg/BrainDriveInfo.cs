/*
 * Decodes and encodes a protocol buffer message made of three integers, a camera of six floats, a
 * player car with paths, matrices and parts, and lists of road, ground, pool, model, particle and
 * hexagon entries. Each ParseFrom builds an object through CreateInstance and then calls
 * MergeFrom, which reads tags in a loop and sends each one to its field. Nested entries are built
 * by their own CreateInstance and parsed by their own MergeFrom, handed in through
 * ReadMessageArray or ReadMessage. WriteTo emits only non-default fields in field-number order,
 * and SerializedSize recomputes the same bytes under the same conditions. Process hands the
 * decoded top-level object to the BrainDriveGame singleton.
 */
using System.Collections.Generic;

using Google.ProtocolBuffers;

namespace Msg {

/// <summary>
/// Top-level message with wire fields 1 to 11. It also implements IMessageProcessor, so a decoded
/// instance can be dispatched directly through Process without any other wrapper.
/// </summary>
public sealed class BrainDriveInfo : Google.ProtocolBuffers.Message, IMessageProcessor {
	/// <summary>
	/// Created once, when the type is first initialized, and shared by every caller of
	/// DefaultInstance. All fields are public and writable, so any change made to this object is
	/// seen by every other reader of it.
	/// </summary>
	private static readonly BrainDriveInfo defaultInstance = new BrainDriveInfo();

	/// <summary>
	/// Holds the nested message classes that appear as fields of BrainDriveInfo.
	/// BrainDriveInfoPlayerCarParts is itself nested one level further, as the Parts list of
	/// BrainDriveInfoPlayerCar.
	/// </summary>
	public static class Types {
		/// <summary>
		/// Wire layout: field 1 is NodeName (string), field 2 is Enable (bool), field 3 is Matrix
		/// (repeated DrsMatrix4). Enable is declared first but has field number 2, so the field
		/// order in the source does not match the wire order. WriteTo follows the field numbers.
		/// </summary>
		public sealed class BrainDriveInfoPlayerCarParts : Google.ProtocolBuffers.Message {
			public bool Enable;

			public string NodeName = "";

			/// <summary>
			/// Starts as an empty, non-null list. This means WriteTo and CalcSerializedSize both
			/// reach it without a null check failing, and MergeFrom can add parsed matrices to it
			/// straight away.
			/// </summary>
			public List<global::Msg.DrsMatrix4> Matrix = new List<global::Msg.DrsMatrix4>();

#region Units Functions
			private static readonly BrainDriveInfoPlayerCarParts defaultInstance = new BrainDriveInfoPlayerCarParts();

			/// <summary>
			/// ParseFrom uses this path to get its starting object. Finish has no body here, so the
			/// field values come out the same as from CreateEmpty.
			/// </summary>
			public static BrainDriveInfoPlayerCarParts CreateInstance() {
				var instance = new BrainDriveInfoPlayerCarParts();
				instance.Finish();
				return instance;
			}

			/// <summary>
			/// Returns a bare constructed object without calling Finish. The field initializers
			/// alone set strings to "", bools to false and lists to empty.
			/// </summary>
			public static BrainDriveInfoPlayerCarParts CreateEmpty() { 
				return new BrainDriveInfoPlayerCarParts();
			}

			/// <summary>
			/// Returns the shared static instance, not a new object. Callers that need their own
			/// object to modify should use CreateInstance or CreateEmpty.
			/// </summary>
			public static BrainDriveInfoPlayerCarParts DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			/// <summary>
			/// Fields that are missing from data keep their initial values: "" for NodeName, false
			/// for Enable and an empty Matrix list. The byte array is passed to the base-class
			/// MergeFrom overload.
			/// </summary>
			public static BrainDriveInfoPlayerCarParts ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			/// <summary>
			/// Same steps as the byte-array overload, reading from a stream instead. How far the
			/// stream is read is decided by the base-class MergeFrom overload and the
			/// CodedInputStream it uses.
			/// </summary>
			public static BrainDriveInfoPlayerCarParts ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			/// <summary>
			/// Reads from an existing CodedInputStream. This lets an outer decoder hand over the
			/// stream it is already positioned in.
			/// </summary>
			public static BrainDriveInfoPlayerCarParts ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			/// <summary>
			/// Each tag is the field number shifted left by three, ORed with the wire type. For
			/// example, 10 = (1&lt;&lt;3)|2 (length-delimited NodeName), 16 = (2&lt;&lt;3)|0
			/// (varint Enable) and 26 = (3&lt;&lt;3)|2 (embedded Matrix message). The loop ends
			/// when ReadTag returns false.
			/// </summary>
			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						// A tag of 0 would mean field number 0, which the wire format does not
						// allow. The code throws here instead of treating it as an unknown field.
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							// An end-group tag makes this method return at once. Any bytes that
							// follow are left for the caller to read.
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							// Any other tag, including a known field number arriving with a
							// different wire type, is skipped. Skipped data is not stored
							// anywhere, so WriteTo will not emit it again.
							input.SkipField();
							break;
						}
						case 10: {
							// The value is passed by ref and overwritten. If field 1 appears twice
							// in the input, the last value read is the one kept.
							input.ReadString(ref NodeName);
							break;
						}
						case 16: {
							input.ReadBool(ref Enable);
							break;
						}
						case 26: {
							// Matrix is a public field, so a caller may have set it to null. A new
							// list is created before parsing so the read has somewhere to put its
							// elements.
							if (Matrix == null) {
								Matrix = new List<global::Msg.DrsMatrix4>();
							}
							// Receives the existing list together with DrsMatrix4.CreateInstance
							// as the factory for each element. Elements read are placed into the
							// list passed in, so merging into an object that already holds
							// matrices works on that same list.
							input.ReadMessageArray<global::Msg.DrsMatrix4>(tag, Matrix, global::Msg.DrsMatrix4.CreateInstance);
							break;
						}
					}
				}
			}

			/// <summary>
			/// Writes fields in the order 1, 2, 3 and leaves out any scalar still at its default.
			/// An entry whose NodeName is "" and whose Enable is false carries only its Matrix
			/// field.
			/// </summary>
			public override void WriteTo(CodedOutputStream output) {
				if (NodeName != "") {
					output.WriteString(1, NodeName);
				}

				// false is not written. A reader that finds no field 2 keeps its own default of
				// false, so the value still survives a write and read.
				if (Enable != false) {
					output.WriteBool(2, Enable);
				}

				// A null list is skipped entirely. A non-null list is handed to WriteMessageArray
				// whatever its length.
				if (Matrix != null) {
					output.WriteMessageArray<global::Msg.DrsMatrix4>(3, Matrix);
				}
			}

			/// <summary>
			/// Recomputed on every read by walking all fields and nested matrices. Nothing is
			/// cached, so the cost grows with the number of list elements.
			/// </summary>
			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			/// <summary>
			/// Must use exactly the same conditions and field numbers as WriteTo. An enclosing
			/// message uses this value as the length prefix, so if the two disagree the bytes that
			/// follow would be read at the wrong offset.
			/// </summary>
			private int CalcSerializedSize() {
				int size = 0;
				if (NodeName != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, NodeName);
				}

				if (Enable != false) {
					// ComputeBoolSize(2, true) counts one tag byte and one value byte, giving 2.
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, Enable);
				}

				if (Matrix != null) {
					// Each matrix is counted separately, with its own tag, length and body. Worked
					// example: NodeName "ab" costs 1+1+2 = 4 bytes and Enable true costs 2, so 6
					// bytes in total before any matrices.
					foreach (var element in Matrix) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, element);
					}
				}

				return size;
			}
#endregion Units Functions
		}

		/// <summary>
		/// Wire layout: fields 1 to 7, then field 11 for Parts. No fields 8 to 10 are defined, so
		/// the tag for Parts is (11&lt;&lt;3)|2 = 90.
		/// </summary>
		public sealed class BrainDriveInfoPlayerCar : Google.ProtocolBuffers.Message {
			public bool Enable;

			public string SrdPath = "";

			public string FilePath = "";

			public string ShadowSrdPath = "";

			public string ShadowFilePath = "";

			/// <summary>
			/// Field 6, carried as a fixed 32-bit value, so its tag is (6&lt;&lt;3)|5 = 53 rather
			/// than a varint tag.
			/// </summary>
			public float ShadowScale;

			public List<global::Msg.DrsMatrix4> Matrix = new List<global::Msg.DrsMatrix4>();

			/// <summary>
			/// Each entry is a full BrainDriveInfoPlayerCarParts message, with its own name, flag
			/// and matrices.
			/// </summary>
			public List<global::Msg.BrainDriveInfo.Types.BrainDriveInfoPlayerCarParts> Parts = new List<global::Msg.BrainDriveInfo.Types.BrainDriveInfoPlayerCarParts>();

#region Units Functions
			private static readonly BrainDriveInfoPlayerCar defaultInstance = new BrainDriveInfoPlayerCar();

			public static BrainDriveInfoPlayerCar CreateInstance() {
				var instance = new BrainDriveInfoPlayerCar();
				instance.Finish();
				return instance;
			}

			public static BrainDriveInfoPlayerCar CreateEmpty() { 
				return new BrainDriveInfoPlayerCar();
			}

			public static BrainDriveInfoPlayerCar DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static BrainDriveInfoPlayerCar ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			public static BrainDriveInfoPlayerCar ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public static BrainDriveInfoPlayerCar ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			/// <summary>
			/// Dispatches tag 8 (bool, field 1), tags 18 to 42 (strings, fields 2 to 5), tag 53
			/// (float, field 6), tag 58 (matrices, field 7) and tag 90 (parts, field 11).
			/// </summary>
			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							input.SkipField();
							break;
						}
						case 8: {
							input.ReadBool(ref Enable);
							break;
						}
						case 18: {
							input.ReadString(ref SrdPath);
							break;
						}
						case 26: {
							input.ReadString(ref FilePath);
							break;
						}
						case 34: {
							input.ReadString(ref ShadowSrdPath);
							break;
						}
						case 42: {
							input.ReadString(ref ShadowFilePath);
							break;
						}
						// Only a fixed 32-bit encoding of field 6 is read here. A field 6 that
						// arrives with any other wire type goes to the default branch and is
						// skipped.
						case 53: {
							input.ReadFloat(ref ShadowScale);
							break;
						}
						case 58: {
							if (Matrix == null) {
								Matrix = new List<global::Msg.DrsMatrix4>();
							}
							input.ReadMessageArray<global::Msg.DrsMatrix4>(tag, Matrix, global::Msg.DrsMatrix4.CreateInstance);
							break;
						}
						case 90: {
							// Each part is built through its own CreateInstance and parsed by that
							// class's MergeFrom, so the parsing recurses one level down.
							if (Parts == null) {
								Parts = new List<global::Msg.BrainDriveInfo.Types.BrainDriveInfoPlayerCarParts>();
							}
							input.ReadMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoPlayerCarParts>(tag, Parts, global::Msg.BrainDriveInfo.Types.BrainDriveInfoPlayerCarParts.CreateInstance);
							break;
						}
					}
				}
			}

			/// <summary>
			/// Writes fields 1 to 7 in order and then field 11. Strings equal to "" and a false
			/// Enable are left out.
			/// </summary>
			public override void WriteTo(CodedOutputStream output) {
				if (Enable != false) {
					output.WriteBool(1, Enable);
				}

				if (SrdPath != "") {
					output.WriteString(2, SrdPath);
				}

				if (FilePath != "") {
					output.WriteString(3, FilePath);
				}

				if (ShadowSrdPath != "") {
					output.WriteString(4, ShadowSrdPath);
				}

				if (ShadowFilePath != "") {
					output.WriteString(5, ShadowFilePath);
				}

				// In C#, -0.0F == 0F, so a negative zero is not written and reads back as +0. A
				// NaN compares unequal to 0F and is written.
				if (ShadowScale != 0F) {
					output.WriteFloat(6, ShadowScale);
				}

				if (Matrix != null) {
					output.WriteMessageArray<global::Msg.DrsMatrix4>(7, Matrix);
				}

				if (Parts != null) {
					output.WriteMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoPlayerCarParts>(11, Parts);
				}
			}

			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			/// <summary>
			/// Worked example: Enable true costs 2 bytes, SrdPath "abc" costs 1+1+3 = 5 and
			/// ShadowScale 1.5 costs 1+4 = 5. That gives 12 bytes before the Matrix and Parts
			/// lists.
			/// </summary>
			private int CalcSerializedSize() {
				int size = 0;
				if (Enable != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, Enable);
				}

				if (SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, SrdPath);
				}

				if (FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, FilePath);
				}

				if (ShadowSrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, ShadowSrdPath);
				}

				if (ShadowFilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, ShadowFilePath);
				}

				if (ShadowScale != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(6, ShadowScale);
				}

				if (Matrix != null) {
					foreach (var element in Matrix) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, element);
					}
				}

				if (Parts != null) {
					foreach (var element in Parts) {
						// Each part is counted through ComputeMessageSize, which reaches that
						// part's own SerializedSize. Its matrices are therefore counted as well.
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(11, element);
					}
				}

				return size;
			}
#endregion Units Functions
		}

		/// <summary>
		/// Wire layout: Uuid is field 1, Hash is field 2, Color is field 3, the two texture paths
		/// are fields 4 and 5, and Posuv is field 6 (repeated float).
		/// </summary>
		public sealed class BrainDriveInfoParticleHexagon : Google.ProtocolBuffers.Message {
			public string Uuid = "";

			public int Hash;

			public int Color;

			public string TexSrdPath = "";

			public string TexFilePath = "";

			public List<float> Posuv = new List<float>();

#region Units Functions
			private static readonly BrainDriveInfoParticleHexagon defaultInstance = new BrainDriveInfoParticleHexagon();

			public static BrainDriveInfoParticleHexagon CreateInstance() {
				var instance = new BrainDriveInfoParticleHexagon();
				instance.Finish();
				return instance;
			}

			public static BrainDriveInfoParticleHexagon CreateEmpty() { 
				return new BrainDriveInfoParticleHexagon();
			}

			public static BrainDriveInfoParticleHexagon DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static BrainDriveInfoParticleHexagon ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			public static BrainDriveInfoParticleHexagon ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public static BrainDriveInfoParticleHexagon ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							input.SkipField();
							break;
						}
						case 10: {
							input.ReadString(ref Uuid);
							break;
						}
						case 16: {
							// Read as a varint, so any int value, including a negative one, comes
							// back through this case.
							input.ReadInt32(ref Hash);
							break;
						}
						case 24: {
							input.ReadInt32(ref Color);
							break;
						}
						case 34: {
							input.ReadString(ref TexSrdPath);
							break;
						}
						case 42: {
							input.ReadString(ref TexFilePath);
							break;
						}
						// Both tags belong to field 6. 50 = (6<<3)|2 carries a length-delimited
						// block of floats, and 53 = (6<<3)|5 carries one float per tag. Either
						// encoding is accepted, and both add to Posuv.
						case 50:
						case 53: {
							if (Posuv == null) {
								Posuv = new List<float>();
							}
							input.ReadFloatArray(tag, Posuv);
							break;
						}
					}
				}
			}

			public override void WriteTo(CodedOutputStream output) {
				if (Uuid != "") {
					output.WriteString(1, Uuid);
				}

				// 0 is left out. Under the standard int32 varint encoding, a negative Hash such as
				// -1 costs 1 tag byte plus 10 value bytes.
				if (Hash != 0) {
					output.WriteInt32(2, Hash);
				}

				if (Color != 0) {
					output.WriteInt32(3, Color);
				}

				if (TexSrdPath != "") {
					output.WriteString(4, TexSrdPath);
				}

				if (TexFilePath != "") {
					output.WriteString(5, TexFilePath);
				}

				// Passes the whole float list for field 6 at once. A null list is skipped.
				if (Posuv != null) {
					output.WriteFloatArray(6, Posuv);
				}
			}

			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			private int CalcSerializedSize() {
				int size = 0;
				if (Uuid != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Uuid);
				}

				if (Hash != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Hash);
				}

				if (Color != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Color);
				}

				if (TexSrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, TexSrdPath);
				}

				if (TexFilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, TexFilePath);
				}

				// Counts one ComputeFloatSize(6, element) per element, which is 1 tag byte plus 4
				// value bytes. Three floats therefore add 15 bytes.
				if (Posuv != null) {
					foreach (var element in Posuv) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(6, element);
					}
				}

				return size;
			}
#endregion Units Functions
		}

		/// <summary>
		/// Wire layout: Uuid is 1, Hash is 2, Color is 3, the two texture path pairs are 4 to 7,
		/// Is_3d is 8, IsBlendAdd is 9, Posuv is 10 (repeated float) and Matrix is 11.
		/// </summary>
		public sealed class BrainDriveInfoParticle : Google.ProtocolBuffers.Message {
			public string Uuid = "";

			public int Hash;

			public int Color;

			public string Tex_0SrdPath = "";

			public string Tex_0FilePath = "";

			public string Tex_1SrdPath = "";

			public string Tex_1FilePath = "";

			public bool Is_3d;

			public bool IsBlendAdd;

			public List<float> Posuv = new List<float>();

			public List<global::Msg.DrsMatrix4> Matrix = new List<global::Msg.DrsMatrix4>();

#region Units Functions
			private static readonly BrainDriveInfoParticle defaultInstance = new BrainDriveInfoParticle();

			public static BrainDriveInfoParticle CreateInstance() {
				var instance = new BrainDriveInfoParticle();
				instance.Finish();
				return instance;
			}

			public static BrainDriveInfoParticle CreateEmpty() { 
				return new BrainDriveInfoParticle();
			}

			public static BrainDriveInfoParticle DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static BrainDriveInfoParticle ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			public static BrainDriveInfoParticle ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public static BrainDriveInfoParticle ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							input.SkipField();
							break;
						}
						case 10: {
							input.ReadString(ref Uuid);
							break;
						}
						case 16: {
							input.ReadInt32(ref Hash);
							break;
						}
						case 24: {
							input.ReadInt32(ref Color);
							break;
						}
						// From here the field numbers differ from BrainDriveInfoParticleHexagon,
						// because of the extra texture pair. For example, 50 is a string here but
						// a float list there, so parsing code cannot be copied between the two
						// classes without changing the tags.
						case 34: {
							input.ReadString(ref Tex_0SrdPath);
							break;
						}
						case 42: {
							input.ReadString(ref Tex_0FilePath);
							break;
						}
						case 50: {
							input.ReadString(ref Tex_1SrdPath);
							break;
						}
						case 58: {
							input.ReadString(ref Tex_1FilePath);
							break;
						}
						case 64: {
							input.ReadBool(ref Is_3d);
							break;
						}
						case 72: {
							input.ReadBool(ref IsBlendAdd);
							break;
						}
						// 82 = (10<<3)|2 is a length-delimited float block and 85 = (10<<3)|5 is a
						// single float. Both add to Posuv.
						case 82:
						case 85: {
							if (Posuv == null) {
								Posuv = new List<float>();
							}
							input.ReadFloatArray(tag, Posuv);
							break;
						}
						// 90 = (11<<3)|2. Each matrix is built through DrsMatrix4.CreateInstance.
						case 90: {
							if (Matrix == null) {
								Matrix = new List<global::Msg.DrsMatrix4>();
							}
							input.ReadMessageArray<global::Msg.DrsMatrix4>(tag, Matrix, global::Msg.DrsMatrix4.CreateInstance);
							break;
						}
					}
				}
			}

			/// <summary>
			/// Writes fields 1 to 11 in number order. Each scalar is skipped when it is at its
			/// default, and each list is skipped when it is null.
			/// </summary>
			public override void WriteTo(CodedOutputStream output) {
				if (Uuid != "") {
					output.WriteString(1, Uuid);
				}

				if (Hash != 0) {
					output.WriteInt32(2, Hash);
				}

				if (Color != 0) {
					output.WriteInt32(3, Color);
				}

				if (Tex_0SrdPath != "") {
					output.WriteString(4, Tex_0SrdPath);
				}

				if (Tex_0FilePath != "") {
					output.WriteString(5, Tex_0FilePath);
				}

				if (Tex_1SrdPath != "") {
					output.WriteString(6, Tex_1SrdPath);
				}

				if (Tex_1FilePath != "") {
					output.WriteString(7, Tex_1FilePath);
				}

				// A false Is_3d is left out. A reader that finds no field 8 keeps false.
				if (Is_3d != false) {
					output.WriteBool(8, Is_3d);
				}

				if (IsBlendAdd != false) {
					output.WriteBool(9, IsBlendAdd);
				}

				if (Posuv != null) {
					output.WriteFloatArray(10, Posuv);
				}

				if (Matrix != null) {
					output.WriteMessageArray<global::Msg.DrsMatrix4>(11, Matrix);
				}
			}

			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			/// <summary>
			/// Worked example: Uuid "x" costs 3 bytes, Color 7 costs 2, IsBlendAdd true costs 2 and
			/// two Posuv floats cost 10. That gives 17 bytes before any matrices.
			/// </summary>
			private int CalcSerializedSize() {
				int size = 0;
				if (Uuid != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Uuid);
				}

				if (Hash != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Hash);
				}

				if (Color != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Color);
				}

				if (Tex_0SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, Tex_0SrdPath);
				}

				if (Tex_0FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, Tex_0FilePath);
				}

				if (Tex_1SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(6, Tex_1SrdPath);
				}

				if (Tex_1FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(7, Tex_1FilePath);
				}

				if (Is_3d != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(8, Is_3d);
				}

				if (IsBlendAdd != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(9, IsBlendAdd);
				}

				if (Posuv != null) {
					foreach (var element in Posuv) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(10, element);
					}
				}

				if (Matrix != null) {
					foreach (var element in Matrix) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(11, element);
					}
				}

				return size;
			}
#endregion Units Functions
		}

		/// <summary>
		/// Wire layout: Uuid is 1, State is 2, Hash is 3, Color is 4, the texture paths are 5 and
		/// 6, and Matrix is 7. Because State takes number 2, Hash and Color sit one number higher
		/// than in the particle types.
		/// </summary>
		public sealed class BrainDriveInfoModel : Google.ProtocolBuffers.Message {
			public string Uuid = "";

			public int State;

			public int Hash;

			public int Color;

			public string TexSrdPath = "";

			public string TexFilePath = "";

			public List<global::Msg.DrsMatrix4> Matrix = new List<global::Msg.DrsMatrix4>();

#region Units Functions
			private static readonly BrainDriveInfoModel defaultInstance = new BrainDriveInfoModel();

			public static BrainDriveInfoModel CreateInstance() {
				var instance = new BrainDriveInfoModel();
				instance.Finish();
				return instance;
			}

			public static BrainDriveInfoModel CreateEmpty() { 
				return new BrainDriveInfoModel();
			}

			public static BrainDriveInfoModel DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static BrainDriveInfoModel ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			public static BrainDriveInfoModel ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public static BrainDriveInfoModel ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							input.SkipField();
							break;
						}
						case 10: {
							input.ReadString(ref Uuid);
							break;
						}
						// Tag 16 is State in this class, whereas in both particle classes it is
						// Hash.
						case 16: {
							input.ReadInt32(ref State);
							break;
						}
						case 24: {
							input.ReadInt32(ref Hash);
							break;
						}
						case 32: {
							input.ReadInt32(ref Color);
							break;
						}
						case 42: {
							input.ReadString(ref TexSrdPath);
							break;
						}
						case 50: {
							input.ReadString(ref TexFilePath);
							break;
						}
						case 58: {
							if (Matrix == null) {
								Matrix = new List<global::Msg.DrsMatrix4>();
							}
							input.ReadMessageArray<global::Msg.DrsMatrix4>(tag, Matrix, global::Msg.DrsMatrix4.CreateInstance);
							break;
						}
					}
				}
			}

			/// <summary>
			/// Writes fields 1 to 7 in order. State, Hash and Color are each left out when they are
			/// 0.
			/// </summary>
			public override void WriteTo(CodedOutputStream output) {
				if (Uuid != "") {
					output.WriteString(1, Uuid);
				}

				if (State != 0) {
					output.WriteInt32(2, State);
				}

				if (Hash != 0) {
					output.WriteInt32(3, Hash);
				}

				if (Color != 0) {
					output.WriteInt32(4, Color);
				}

				if (TexSrdPath != "") {
					output.WriteString(5, TexSrdPath);
				}

				if (TexFilePath != "") {
					output.WriteString(6, TexFilePath);
				}

				if (Matrix != null) {
					output.WriteMessageArray<global::Msg.DrsMatrix4>(7, Matrix);
				}
			}

			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			/// <summary>
			/// Worked example: State 1 costs 2 bytes and TexFilePath "ab" costs 1+1+2 = 4, so 6
			/// bytes before matrices.
			/// </summary>
			private int CalcSerializedSize() {
				int size = 0;
				if (Uuid != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Uuid);
				}

				if (State != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, State);
				}

				if (Hash != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Hash);
				}

				if (Color != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Color);
				}

				if (TexSrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, TexSrdPath);
				}

				if (TexFilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(6, TexFilePath);
				}

				if (Matrix != null) {
					foreach (var element in Matrix) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, element);
					}
				}

				return size;
			}
#endregion Units Functions
		}

		/// <summary>
		/// Wire layout: Hash is 1, Type is 2, FilePath is 3, ResPath is 4 and SdrPath is 5. There
		/// are no nested messages or lists, so its size depends only on which scalars are present.
		/// </summary>
		public sealed class BrainDriveInfoPool : Google.ProtocolBuffers.Message {
			public int Hash;

			public int Type;

			public string FilePath = "";

			public string ResPath = "";

			public string SdrPath = "";

#region Units Functions
			private static readonly BrainDriveInfoPool defaultInstance = new BrainDriveInfoPool();

			public static BrainDriveInfoPool CreateInstance() {
				var instance = new BrainDriveInfoPool();
				instance.Finish();
				return instance;
			}

			public static BrainDriveInfoPool CreateEmpty() { 
				return new BrainDriveInfoPool();
			}

			public static BrainDriveInfoPool DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static BrainDriveInfoPool ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			public static BrainDriveInfoPool ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public static BrainDriveInfoPool ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							input.SkipField();
							break;
						}
						// Tag 8 = (1<<3)|0, so here field 1 is a varint Hash rather than a string.
						case 8: {
							input.ReadInt32(ref Hash);
							break;
						}
						case 16: {
							input.ReadInt32(ref Type);
							break;
						}
						case 26: {
							input.ReadString(ref FilePath);
							break;
						}
						case 34: {
							input.ReadString(ref ResPath);
							break;
						}
						case 42: {
							input.ReadString(ref SdrPath);
							break;
						}
					}
				}
			}

			/// <summary>
			/// Worked example: Hash 5, Type 0 and FilePath "a" write 2 + 0 + 3 = 5 bytes, because
			/// Type is left out.
			/// </summary>
			public override void WriteTo(CodedOutputStream output) {
				if (Hash != 0) {
					output.WriteInt32(1, Hash);
				}

				if (Type != 0) {
					output.WriteInt32(2, Type);
				}

				if (FilePath != "") {
					output.WriteString(3, FilePath);
				}

				if (ResPath != "") {
					output.WriteString(4, ResPath);
				}

				if (SdrPath != "") {
					output.WriteString(5, SdrPath);
				}
			}

			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			/// <summary>
			/// Uses the same five checks as WriteTo. A pool entry with every field at its default
			/// contributes 0 bytes of its own.
			/// </summary>
			private int CalcSerializedSize() {
				int size = 0;
				if (Hash != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Hash);
				}

				if (Type != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Type);
				}

				if (FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, FilePath);
				}

				if (ResPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, ResPath);
				}

				if (SdrPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, SdrPath);
				}

				return size;
			}
#endregion Units Functions
		}

		/// <summary>
		/// Holds two parallel-looking repeated scalar fields: Pos (floats, field 1) and Color
		/// (ints, field 2). The code does not require the two lists to have the same length.
		/// </summary>
		public sealed class BrainDriveInfoGround : Google.ProtocolBuffers.Message {
			public List<float> Pos = new List<float>();

			public List<int> Color = new List<int>();

#region Units Functions
			private static readonly BrainDriveInfoGround defaultInstance = new BrainDriveInfoGround();

			public static BrainDriveInfoGround CreateInstance() {
				var instance = new BrainDriveInfoGround();
				instance.Finish();
				return instance;
			}

			public static BrainDriveInfoGround CreateEmpty() { 
				return new BrainDriveInfoGround();
			}

			public static BrainDriveInfoGround DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static BrainDriveInfoGround ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			public static BrainDriveInfoGround ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public static BrainDriveInfoGround ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							input.SkipField();
							break;
						}
						// 10 = (1<<3)|2 is a float block and 13 = (1<<3)|5 is a single float.
						// Either one adds to Pos.
						case 10:
						case 13: {
							if (Pos == null) {
								Pos = new List<float>();
							}
							input.ReadFloatArray(tag, Pos);
							break;
						}
						// 18 = (2<<3)|2 is a length-delimited block of ints and 16 = (2<<3)|0 is a
						// single varint. Either one adds to Color.
						case 18:
						case 16: {
							if (Color == null) {
								Color = new List<int>();
							}
							input.ReadInt32Array(tag, Color);
							break;
						}
					}
				}
			}

			/// <summary>
			/// Each list is handed over whole. A null list is skipped.
			/// </summary>
			public override void WriteTo(CodedOutputStream output) {
				if (Pos != null) {
					output.WriteFloatArray(1, Pos);
				}

				if (Color != null) {
					output.WriteInt32Array(2, Color);
				}
			}

			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			private int CalcSerializedSize() {
				int size = 0;
				if (Pos != null) {
					foreach (var element in Pos) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(1, element);
					}
				}

				// Counts a tag for every element. Worked example: Color {1, 300} costs (1+1) +
				// (1+2) = 5 bytes, because 300 needs two varint bytes.
				if (Color != null) {
					foreach (var element in Color) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, element);
					}
				}

				return size;
			}
#endregion Units Functions
		}

		/// <summary>
		/// Wire layout: twelve path strings in fields 1 to 12, Matrix in 13, then the ints Parts in
		/// 14, Crv in 15, Und in 16 and Color in 17.
		/// </summary>
		public sealed class BrainDriveInfoRoad : Google.ProtocolBuffers.Message {
			public string LaneTex_0SrdPath = "";

			public string LaneTex_0FilePath = "";

			public string LaneTex_1SrdPath = "";

			public string LaneTex_1FilePath = "";

			public string LineTex_0SrdPath = "";

			public string LineTex_0FilePath = "";

			public string LineTex_1SrdPath = "";

			public string LineTex_1FilePath = "";

			public string EdgeTex_0SrdPath = "";

			public string EdgeTex_0FilePath = "";

			public string EdgeTex_1SrdPath = "";

			public string EdgeTex_1FilePath = "";

			public List<global::Msg.DrsMatrix4> Matrix = new List<global::Msg.DrsMatrix4>();

			public int Parts;

			public int Crv;

			public int Und;

			public int Color;

#region Units Functions
			private static readonly BrainDriveInfoRoad defaultInstance = new BrainDriveInfoRoad();

			public static BrainDriveInfoRoad CreateInstance() {
				var instance = new BrainDriveInfoRoad();
				instance.Finish();
				return instance;
			}

			public static BrainDriveInfoRoad CreateEmpty() { 
				return new BrainDriveInfoRoad();
			}

			public static BrainDriveInfoRoad DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static BrainDriveInfoRoad ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			public static BrainDriveInfoRoad ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public static BrainDriveInfoRoad ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							input.SkipField();
							break;
						}
						case 10: {
							input.ReadString(ref LaneTex_0SrdPath);
							break;
						}
						case 18: {
							input.ReadString(ref LaneTex_0FilePath);
							break;
						}
						case 26: {
							input.ReadString(ref LaneTex_1SrdPath);
							break;
						}
						case 34: {
							input.ReadString(ref LaneTex_1FilePath);
							break;
						}
						case 42: {
							input.ReadString(ref LineTex_0SrdPath);
							break;
						}
						case 50: {
							input.ReadString(ref LineTex_0FilePath);
							break;
						}
						case 58: {
							input.ReadString(ref LineTex_1SrdPath);
							break;
						}
						case 66: {
							input.ReadString(ref LineTex_1FilePath);
							break;
						}
						case 74: {
							input.ReadString(ref EdgeTex_0SrdPath);
							break;
						}
						case 82: {
							input.ReadString(ref EdgeTex_0FilePath);
							break;
						}
						case 90: {
							input.ReadString(ref EdgeTex_1SrdPath);
							break;
						}
						case 98: {
							input.ReadString(ref EdgeTex_1FilePath);
							break;
						}
						// 106 = (13<<3)|2. Each matrix is built through DrsMatrix4.CreateInstance.
						case 106: {
							if (Matrix == null) {
								Matrix = new List<global::Msg.DrsMatrix4>();
							}
							input.ReadMessageArray<global::Msg.DrsMatrix4>(tag, Matrix, global::Msg.DrsMatrix4.CreateInstance);
							break;
						}
						case 112: {
							input.ReadInt32(ref Parts);
							break;
						}
						case 120: {
							input.ReadInt32(ref Crv);
							break;
						}
						// 128 = (16<<3)|0. This is the first tag in this class that takes two
						// bytes on the wire. ReadTag hands back the decoded value, so the case
						// still compares against 128. Tag 136 = (17<<3)|0 works the same way.
						case 128: {
							input.ReadInt32(ref Und);
							break;
						}
						case 136: {
							input.ReadInt32(ref Color);
							break;
						}
					}
				}
			}

			/// <summary>
			/// Writes fields 1 to 17 in number order. Every "" string and every 0 int is left out.
			/// </summary>
			public override void WriteTo(CodedOutputStream output) {
				if (LaneTex_0SrdPath != "") {
					output.WriteString(1, LaneTex_0SrdPath);
				}

				if (LaneTex_0FilePath != "") {
					output.WriteString(2, LaneTex_0FilePath);
				}

				if (LaneTex_1SrdPath != "") {
					output.WriteString(3, LaneTex_1SrdPath);
				}

				if (LaneTex_1FilePath != "") {
					output.WriteString(4, LaneTex_1FilePath);
				}

				if (LineTex_0SrdPath != "") {
					output.WriteString(5, LineTex_0SrdPath);
				}

				if (LineTex_0FilePath != "") {
					output.WriteString(6, LineTex_0FilePath);
				}

				if (LineTex_1SrdPath != "") {
					output.WriteString(7, LineTex_1SrdPath);
				}

				if (LineTex_1FilePath != "") {
					output.WriteString(8, LineTex_1FilePath);
				}

				if (EdgeTex_0SrdPath != "") {
					output.WriteString(9, EdgeTex_0SrdPath);
				}

				if (EdgeTex_0FilePath != "") {
					output.WriteString(10, EdgeTex_0FilePath);
				}

				if (EdgeTex_1SrdPath != "") {
					output.WriteString(11, EdgeTex_1SrdPath);
				}

				if (EdgeTex_1FilePath != "") {
					output.WriteString(12, EdgeTex_1FilePath);
				}

				if (Matrix != null) {
					output.WriteMessageArray<global::Msg.DrsMatrix4>(13, Matrix);
				}

				if (Parts != 0) {
					output.WriteInt32(14, Parts);
				}

				if (Crv != 0) {
					output.WriteInt32(15, Crv);
				}

				if (Und != 0) {
					output.WriteInt32(16, Und);
				}

				if (Color != 0) {
					output.WriteInt32(17, Color);
				}
			}

			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			/// <summary>
			/// Fields 16 and 17 have two-byte tags. For example, Und 1 costs 2+1 = 3 bytes, while
			/// Crv 1 (field 15, tag 120) costs 1+1 = 2.
			/// </summary>
			private int CalcSerializedSize() {
				int size = 0;
				if (LaneTex_0SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, LaneTex_0SrdPath);
				}

				if (LaneTex_0FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, LaneTex_0FilePath);
				}

				if (LaneTex_1SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, LaneTex_1SrdPath);
				}

				if (LaneTex_1FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, LaneTex_1FilePath);
				}

				if (LineTex_0SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, LineTex_0SrdPath);
				}

				if (LineTex_0FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(6, LineTex_0FilePath);
				}

				if (LineTex_1SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(7, LineTex_1SrdPath);
				}

				if (LineTex_1FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(8, LineTex_1FilePath);
				}

				if (EdgeTex_0SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(9, EdgeTex_0SrdPath);
				}

				if (EdgeTex_0FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(10, EdgeTex_0FilePath);
				}

				if (EdgeTex_1SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(11, EdgeTex_1SrdPath);
				}

				if (EdgeTex_1FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(12, EdgeTex_1FilePath);
				}

				if (Matrix != null) {
					foreach (var element in Matrix) {
						size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(13, element);
					}
				}

				if (Parts != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(14, Parts);
				}

				if (Crv != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(15, Crv);
				}

				if (Und != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(16, Und);
				}

				if (Color != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(17, Color);
				}

				return size;
			}
#endregion Units Functions
		}

		/// <summary>
		/// Six floats in fields 1 to 6, each carried as fixed 32-bit. The tags are 13, 21, 29, 37,
		/// 45 and 53, that is (n&lt;&lt;3)|5 for n = 1 to 6.
		/// </summary>
		public sealed class BrainDriveInfoCamera : Google.ProtocolBuffers.Message {
			public float PositionX;

			public float PositionY;

			public float PositionZ;

			public float DirectionX;

			public float DirectionY;

			public float DirectionZ;

#region Units Functions
			private static readonly BrainDriveInfoCamera defaultInstance = new BrainDriveInfoCamera();

			public static BrainDriveInfoCamera CreateInstance() {
				var instance = new BrainDriveInfoCamera();
				instance.Finish();
				return instance;
			}

			public static BrainDriveInfoCamera CreateEmpty() { 
				return new BrainDriveInfoCamera();
			}

			public static BrainDriveInfoCamera DefaultInstance { 
				get { 
					return defaultInstance;
				}
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static BrainDriveInfoCamera ParseFrom(byte[] data) { 
				var def = CreateInstance();
				def.MergeFrom(data);
				return def;
			}

			public static BrainDriveInfoCamera ParseFrom(System.IO.Stream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			public static BrainDriveInfoCamera ParseFrom(CodedInputStream input) { 
				var def = CreateInstance();
				def.MergeFrom(input);
				return def;
			}

			/// <summary>
			/// Only the fixed 32-bit form of each field is read. A field sent with any other wire
			/// type falls to the default branch and is skipped, leaving that component unchanged.
			/// </summary>
			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag = 0;
				while (input.ReadTag(ref tag)) {
					switch(tag) {
						case 0: {
							throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
								return;
							}

							input.SkipField();
							break;
						}
						case 13: {
							input.ReadFloat(ref PositionX);
							break;
						}
						case 21: {
							input.ReadFloat(ref PositionY);
							break;
						}
						case 29: {
							input.ReadFloat(ref PositionZ);
							break;
						}
						case 37: {
							input.ReadFloat(ref DirectionX);
							break;
						}
						case 45: {
							input.ReadFloat(ref DirectionY);
							break;
						}
						case 53: {
							input.ReadFloat(ref DirectionZ);
							break;
						}
					}
				}
			}

			/// <summary>
			/// Zero components are left out. For example, a camera at the origin with direction (0,
			/// 0, 1) writes only field 6.
			/// </summary>
			public override void WriteTo(CodedOutputStream output) {
				if (PositionX != 0F) {
					output.WriteFloat(1, PositionX);
				}

				if (PositionY != 0F) {
					output.WriteFloat(2, PositionY);
				}

				if (PositionZ != 0F) {
					output.WriteFloat(3, PositionZ);
				}

				if (DirectionX != 0F) {
					output.WriteFloat(4, DirectionX);
				}

				if (DirectionY != 0F) {
					output.WriteFloat(5, DirectionY);
				}

				if (DirectionZ != 0F) {
					output.WriteFloat(6, DirectionZ);
				}
			}

			public override int SerializedSize {
				get {
					return CalcSerializedSize();
				}
			}

			/// <summary>
			/// Each non-zero component adds 1 tag byte and 4 value bytes. This gives 0 bytes when
			/// all six are zero and 30 bytes when none is.
			/// </summary>
			private int CalcSerializedSize() {
				int size = 0;
				if (PositionX != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(1, PositionX);
				}

				if (PositionY != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(2, PositionY);
				}

				if (PositionZ != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(3, PositionZ);
				}

				if (DirectionX != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(4, DirectionX);
				}

				if (DirectionY != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(5, DirectionY);
				}

				if (DirectionZ != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(6, DirectionZ);
				}

				return size;
			}
#endregion Units Functions
		}
	}

	/// <summary>
	/// State, GameType and GameState are wire fields 1, 2 and 3. Each is a varint and is left out
	/// when it is 0.
	/// </summary>
	public int State;

	public int GameType;

	public int GameState;

	/// <summary>
	/// Starts non-null, so WriteTo emits field 4 even when every camera component is 0. In that
	/// case it is an empty nested message of 1 tag byte plus a 0 length byte.
	/// </summary>
	public BrainDriveInfo.Types.BrainDriveInfoCamera Camera = new BrainDriveInfo.Types.BrainDriveInfoCamera();

	/// <summary>
	/// Like Camera, it starts non-null and is therefore always written as field 5 unless a caller
	/// sets it to null.
	/// </summary>
	public BrainDriveInfo.Types.BrainDriveInfoPlayerCar Player = new BrainDriveInfo.Types.BrainDriveInfoPlayerCar();

	/// <summary>
	/// Road, Ground, Pool, Model, Particle and Hexagon are repeated fields 6 to 11. Each starts as
	/// an empty list.
	/// </summary>
	public List<BrainDriveInfo.Types.BrainDriveInfoRoad> Road = new List<BrainDriveInfo.Types.BrainDriveInfoRoad>();

	public List<BrainDriveInfo.Types.BrainDriveInfoGround> Ground = new List<BrainDriveInfo.Types.BrainDriveInfoGround>();

	public List<BrainDriveInfo.Types.BrainDriveInfoPool> Pool = new List<BrainDriveInfo.Types.BrainDriveInfoPool>();

	public List<BrainDriveInfo.Types.BrainDriveInfoModel> Model = new List<BrainDriveInfo.Types.BrainDriveInfoModel>();

	public List<BrainDriveInfo.Types.BrainDriveInfoParticle> Particle = new List<BrainDriveInfo.Types.BrainDriveInfoParticle>();

	public List<BrainDriveInfo.Types.BrainDriveInfoParticleHexagon> Hexagon = new List<BrainDriveInfo.Types.BrainDriveInfoParticleHexagon>();

#region Units Functions
	/// <summary>
	/// ParseFrom starts from this object. Finish is empty, so its state matches CreateEmpty.
	/// </summary>
	public static BrainDriveInfo CreateInstance() {
		var instance = new BrainDriveInfo();
		instance.Finish();
		return instance;
	}

	public static BrainDriveInfo CreateEmpty() { 
		return new BrainDriveInfo();
	}

	public static BrainDriveInfo DefaultInstance { 
		get { 
			return defaultInstance;
		}
	}

	public override void Init() {
	}

	public override void Finish() {
	}

	public static BrainDriveInfo ParseFrom(byte[] data) { 
		var def = CreateInstance();
		def.MergeFrom(data);
		return def;
	}

	public static BrainDriveInfo ParseFrom(System.IO.Stream input) { 
		var def = CreateInstance();
		def.MergeFrom(input);
		return def;
	}

	public static BrainDriveInfo ParseFrom(CodedInputStream input) { 
		var def = CreateInstance();
		def.MergeFrom(input);
		return def;
	}

	/// <summary>
	/// Dispatches tags 8, 16 and 24 (ints, fields 1 to 3), 34 and 42 (Camera and Player, fields 4
	/// and 5) and 50 to 90 (the six lists, fields 6 to 11).
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag = 0;
		while (input.ReadTag(ref tag)) {
			switch(tag) {
				case 0: {
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				}
				default: {
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}

					input.SkipField();
					break;
				}
				case 8: {
					input.ReadInt32(ref State);
					break;
				}
				case 16: {
					input.ReadInt32(ref GameType);
					break;
				}
				case 24: {
					input.ReadInt32(ref GameState);
					break;
				}
				case 34: {
					// Reads into the existing Camera object rather than a new one. There is no
					// null check here, so Camera must not be null when field 4 arrives.
					input.ReadMessage(Camera);
					break;
				}
				case 42: {
					// Also reads into the existing Player object, with the same precondition that
					// Player is non-null.
					input.ReadMessage(Player);
					break;
				}
				case 50: {
					if (Road == null) {
						Road = new List<BrainDriveInfo.Types.BrainDriveInfoRoad>();
					}
					// Each road entry is built through BrainDriveInfoRoad.CreateInstance and
					// parsed by that class's MergeFrom. The same pattern repeats for the five
					// lists below.
					input.ReadMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoRoad>(tag, Road, global::Msg.BrainDriveInfo.Types.BrainDriveInfoRoad.CreateInstance);
					break;
				}
				case 58: {
					if (Ground == null) {
						Ground = new List<BrainDriveInfo.Types.BrainDriveInfoGround>();
					}
					input.ReadMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoGround>(tag, Ground, global::Msg.BrainDriveInfo.Types.BrainDriveInfoGround.CreateInstance);
					break;
				}
				case 66: {
					if (Pool == null) {
						Pool = new List<BrainDriveInfo.Types.BrainDriveInfoPool>();
					}
					input.ReadMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoPool>(tag, Pool, global::Msg.BrainDriveInfo.Types.BrainDriveInfoPool.CreateInstance);
					break;
				}
				case 74: {
					if (Model == null) {
						Model = new List<BrainDriveInfo.Types.BrainDriveInfoModel>();
					}
					input.ReadMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoModel>(tag, Model, global::Msg.BrainDriveInfo.Types.BrainDriveInfoModel.CreateInstance);
					break;
				}
				case 82: {
					if (Particle == null) {
						Particle = new List<BrainDriveInfo.Types.BrainDriveInfoParticle>();
					}
					input.ReadMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoParticle>(tag, Particle, global::Msg.BrainDriveInfo.Types.BrainDriveInfoParticle.CreateInstance);
					break;
				}
				case 90: {
					if (Hexagon == null) {
						Hexagon = new List<BrainDriveInfo.Types.BrainDriveInfoParticleHexagon>();
					}
					input.ReadMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoParticleHexagon>(tag, Hexagon, global::Msg.BrainDriveInfo.Types.BrainDriveInfoParticleHexagon.CreateInstance);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Writes fields 1 to 11 in number order. The ints are left out when 0, and Camera, Player and
	/// the lists are left out only when null.
	/// </summary>
	public override void WriteTo(CodedOutputStream output) {
		if (State != 0) {
			output.WriteInt32(1, State);
		}

		if (GameType != 0) {
			output.WriteInt32(2, GameType);
		}

		if (GameState != 0) {
			output.WriteInt32(3, GameState);
		}

		if (Camera != null) {
			output.WriteMessage(4, Camera);
		}

		if (Player != null) {
			output.WriteMessage(5, Player);
		}

		if (Road != null) {
			output.WriteMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoRoad>(6, Road);
		}

		if (Ground != null) {
			output.WriteMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoGround>(7, Ground);
		}

		if (Pool != null) {
			output.WriteMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoPool>(8, Pool);
		}

		if (Model != null) {
			output.WriteMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoModel>(9, Model);
		}

		if (Particle != null) {
			output.WriteMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoParticle>(10, Particle);
		}

		if (Hexagon != null) {
			output.WriteMessageArray<global::Msg.BrainDriveInfo.Types.BrainDriveInfoParticleHexagon>(11, Hexagon);
		}
	}

	public override int SerializedSize {
		get {
			return CalcSerializedSize();
		}
	}

	/// <summary>
	/// Must match WriteTo field by field. The nested sizes are obtained through ComputeMessageSize,
	/// which reaches each child's SerializedSize, so one call walks the whole tree. Worked example:
	/// with everything at its defaults, Camera and Player each count 2 bytes, giving 4.
	/// </summary>
	private int CalcSerializedSize() {
		int size = 0;
		if (State != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, State);
		}

		if (GameType != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, GameType);
		}

		if (GameState != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, GameState);
		}

		if (Camera != null) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, Camera);
		}

		if (Player != null) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, Player);
		}

		if (Road != null) {
			foreach (var element in Road) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, element);
			}
		}

		if (Ground != null) {
			foreach (var element in Ground) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, element);
			}
		}

		if (Pool != null) {
			foreach (var element in Pool) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(8, element);
			}
		}

		if (Model != null) {
			foreach (var element in Model) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(9, element);
			}
		}

		if (Particle != null) {
			foreach (var element in Particle) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(10, element);
			}
		}

		if (Hexagon != null) {
			foreach (var element in Hexagon) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(11, element);
			}
		}

		return size;
	}
#endregion Units Functions

	/// <summary>
	/// Passes this object itself, not a copy, to ResvMessage on the BrainDriveGame singleton
	/// instance. Any later change to this object is therefore visible through the reference the
	/// receiver was given.
	/// </summary>
	public void Process() {
		global::SerializedMonoSingleton<global::BrainDriveGame>.Instance.ResvMessage( this );
	}
}
}
