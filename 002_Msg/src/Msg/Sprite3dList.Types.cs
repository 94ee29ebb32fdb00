/*
 * Decodes, encodes and sizes one Sprite3dInfo record in protocol buffer wire format. It works on
 * the public fields declared in the other part of this partial class. The ParseFrom overloads
 * build a fresh object through CreateInstance and fill it with MergeFrom, which reads tag after
 * tag and routes each known tag to its field. WriteTo and CalcSerializedSize walk the same field
 * numbers, 1 to 17, in the same order, and both leave out any field still at its default. All
 * three methods must change together when a field is added or renumbered.
 */
using Google.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;


namespace Msg {
	public sealed partial class Sprite3dList : Google.ProtocolBuffers.Message, IMessageProcessor {
		public static partial class Types {
			public sealed partial class Sprite3dInfo : Google.ProtocolBuffers.Message {
				public override void Init() {
				}
				public override void Finish() {
				}
				/// <summary>
				/// The byte-array, Stream and CodedInputStream overloads differ only in their
				/// input. All of them start from CreateInstance, so lists are empty and scalars are
				/// at their defaults before the data is merged in.
				/// </summary>
				public static Sprite3dList.Types.Sprite3dInfo ParseFrom(byte[] data)
				{
					Sprite3dList.Types.Sprite3dInfo _o = CreateInstance();
					_o.MergeFrom(data);
					return _o;
				}
				public static Sprite3dList.Types.Sprite3dInfo ParseFrom(System.IO.Stream input)
				{
					Sprite3dList.Types.Sprite3dInfo _o = CreateInstance();
					_o.MergeFrom(input);
					return _o;
				}
				public static Sprite3dList.Types.Sprite3dInfo ParseFrom(CodedInputStream input) {
					Sprite3dList.Types.Sprite3dInfo _o = CreateInstance();
					_o.MergeFrom(input);
					return _o;
				}
				/// <summary>
				/// A tag is the field number shifted left three bits, joined with the wire type. So
				/// 10 is field 1 as length-delimited data, 32 is field 4 as a varint, and 128 is
				/// field 16 as a varint. Scalar reads overwrite their field, while repeated reads
				/// add to the list already there.
				/// </summary>
				public override void MergeFrom(CodedInputStream input) {
					uint tag = 0;
					while (input.ReadTag(ref tag)) {
						switch (tag) {
						// A zero tag is never valid in the wire format, so parsing fails here
						// instead of treating it as field 0.
						case 0: {
							throw InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							// An end-group tag closes an enclosing group, so reading stops. Any
							// other tag not listed has its value skipped, so unknown fields are
							// passed over instead of failing the parse.
							if (WireFormat.IsEndGroupTag(tag)) {
								return;
							}
							input.SkipField();
							break;
						}
						case 10: {
							// Header is passed as the existing object, not by ref, so the nested
							// data is merged into it in place. If field 1 appears more than once,
							// the occurrences combine.
							input.ReadMessage(Header);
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
						case 32: {
							input.ReadEnum(ref Status);
							break;
						}
						// Tag 42 is field 5 packed (wire type 2) and 45 is one 32-bit float (wire
						// type 5), and both feed Pos. The list is recreated if the public field
						// was set to null.
						case 42:case 45: {
							if(Pos == null) {
								Pos = new List<float>();
							}
							input.ReadFloatArray(tag, Pos);
							break;
						}
						// Tag 48 is field 6 as a single varint and 50 is the packed form.
						case 48:case 50: {
							if(Vcolor == null) {
								Vcolor = new List<int>();
							}
							input.ReadInt32Array(tag, Vcolor);
							break;
						}
						case 56: {
							input.ReadInt32(ref ColorMul);
							break;
						}
						case 64: {
							input.ReadInt32(ref ColorAdd);
							break;
						}
						case 74: {
							input.ReadMessage(Shader);
							break;
						}
						case 80: {
							input.ReadBool(ref IsPolygon);
							break;
						}
						case 88: {
							input.ReadBool(ref Is_3dView);
							break;
						}
						case 96: {
							input.ReadBool(ref IsBillbord);
							break;
						}
						case 104: {
							input.ReadBool(ref Is_3dVertex);
							break;
						}
						case 114: {
							if(Matrix_3d == null) {
								Matrix_3d = new List<DrsMatrix4>();
							}
							// Each length-delimited field 14 entry becomes a new DrsMatrix4 from
							// CreateInstance, appended to Matrix_3d.
							input.ReadMessageArray<DrsMatrix4>(tag, Matrix_3d, DrsMatrix4.CreateInstance);
							break;
						}
						case 122:case 125: {
							if(FloatData == null) {
								FloatData = new List<float>();
							}
							input.ReadFloatArray(tag, FloatData);
							break;
						}
						case 128: {
							// Fields numbered 16 and above need a two-byte tag, here 16 × 8 + 0 =
							// 128.
							input.ReadUInt64(ref Id);
							break;
						}
						case 136: {
							input.ReadUInt32(ref VertexHash);
							break;
						}
						}
					}
				}
				/// <summary>
				/// Fields equal to their defaults (zero, false, empty string, null reference) are
				/// not written, and a reader fills them with the same defaults. Output follows
				/// field-number order.
				/// </summary>
				public override void WriteTo(CodedOutputStream output) {
					if (Header != null) {
						output.WriteMessage(1, Header);
					}
					if (SrdPath != "") {
						output.WriteString(2, SrdPath);
					}
					if (FilePath != "") {
						output.WriteString(3, FilePath);
					}
					// Status is an enum, so it is cast to int both to compare with its zero
					// default and to write the numeric value.
					if ((int) Status != 0) {
						output.WriteEnum(4, (int) Status, Status);
					}
					if (Pos != null) {
						output.WriteFloatArray(5, Pos);
					}
					if (Vcolor != null) {
						output.WriteInt32Array(6, Vcolor);
					}
					if (ColorMul != 0) {
						output.WriteInt32(7, ColorMul);
					}
					if (ColorAdd != 0) {
						output.WriteInt32(8, ColorAdd);
					}
					if (Shader != null) {
						output.WriteMessage(9, Shader);
					}
					if (IsPolygon != false) {
						output.WriteBool(10, IsPolygon);
					}
					if (Is_3dView != false) {
						output.WriteBool(11, Is_3dView);
					}
					if (IsBillbord != false) {
						output.WriteBool(12, IsBillbord);
					}
					if (Is_3dVertex != false) {
						output.WriteBool(13, Is_3dVertex);
					}
					if (Matrix_3d != null) {
						output.WriteMessageArray<DrsMatrix4>(14, Matrix_3d);
					}
					if (FloatData != null) {
						output.WriteFloatArray(15, FloatData);
					}
					if (Id != 0) {
						output.WriteUInt64(16, Id);
					}
					if (VertexHash != 0) {
						output.WriteUInt32(17, VertexHash);
					}
				}
				/// <summary>
				/// Recomputed on every read by walking every field and list element, so nothing
				/// cached can go stale after the public fields change.
				/// </summary>
				public override int SerializedSize {
					get { return CalcSerializedSize(); }
				}
				/// <summary>
				/// Mirrors the conditions in WriteTo. Each repeated element is counted with its own
				/// tag, for example three Pos floats cost 3 × (1-byte tag + 4 bytes) = 15.
				/// </summary>
				private int CalcSerializedSize() {
					int size = 0;
					if (Header != null) {
						size += CodedOutputStream.ComputeMessageSize(1, Header);
					}
					if (SrdPath != "") {
						size += CodedOutputStream.ComputeStringSize(2, SrdPath);
					}
					if (FilePath != "") {
						size += CodedOutputStream.ComputeStringSize(3, FilePath);
					}
					if ((int) Status != 0) {
						size += CodedOutputStream.ComputeEnumSize(4, (int) Status);
					}
					if (Pos != null) {
						foreach (float element in Pos) {
							size += CodedOutputStream.ComputeFloatSize(5, element);
						}
					}
					if (Vcolor != null) {
						foreach (int element in Vcolor) {
							size += CodedOutputStream.ComputeInt32Size(6, element);
						}
					}
					if (ColorMul != 0) {
						size += CodedOutputStream.ComputeInt32Size(7, ColorMul);
					}
					if (ColorAdd != 0) {
						size += CodedOutputStream.ComputeInt32Size(8, ColorAdd);
					}
					if (Shader != null) {
						size += CodedOutputStream.ComputeMessageSize(9, Shader);
					}
					if (IsPolygon != false) {
						size += CodedOutputStream.ComputeBoolSize(10, IsPolygon);
					}
					if (Is_3dView != false) {
						size += CodedOutputStream.ComputeBoolSize(11, Is_3dView);
					}
					if (IsBillbord != false) {
						size += CodedOutputStream.ComputeBoolSize(12, IsBillbord);
					}
					if (Is_3dVertex != false) {
						size += CodedOutputStream.ComputeBoolSize(13, Is_3dVertex);
					}
					if (Matrix_3d != null) {
						foreach (DrsMatrix4 element in Matrix_3d) {
							size += CodedOutputStream.ComputeMessageSize(14, element);
						}
					}
					if (FloatData != null) {
						foreach (float element in FloatData) {
							size += CodedOutputStream.ComputeFloatSize(15, element);
						}
					}
					// Id is a varint, so its size grows with the value, up to ten bytes plus the
					// two-byte tag for field 16.
					if (Id != 0) {
						size += CodedOutputStream.ComputeUInt64Size(16, Id);
					}
					if (VertexHash != 0) {
						size += CodedOutputStream.ComputeUInt32Size(17, VertexHash);
					}
					return size;
				}
			}
		}
	}
}
