/*
 * Decodes, encodes and sizes one SpriteInfo record in protocol buffer wire format. It works on the
 * public fields declared in the other part of this partial class. ParseFrom creates a fresh object
 * with CreateInstance and fills it through MergeFrom, which matches each tag to a field. WriteTo
 * and CalcSerializedSize go through field numbers 1 to 28 in the same order and both omit fields
 * left at their defaults. The tag table in MergeFrom and the field numbers in the other two
 * methods must stay in step, or the computed size will not match the bytes written.
 */
using Google.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;


namespace Msg {
	public sealed partial class SpriteList : Google.ProtocolBuffers.Message, IMessageProcessor {
		public static partial class Types {
			public sealed partial class SpriteInfo : Google.ProtocolBuffers.Message {
				public override void Init() {
				}
				public override void Finish() {
				}
				/// <summary>
				/// The three ParseFrom overloads differ only in what they merge from, and each
				/// starts from CreateInstance, so nothing carries over from an earlier object.
				/// </summary>
				public static SpriteList.Types.SpriteInfo ParseFrom(byte[] data)
				{
					SpriteList.Types.SpriteInfo _o = CreateInstance();
					_o.MergeFrom(data);
					return _o;
				}
				public static SpriteList.Types.SpriteInfo ParseFrom(System.IO.Stream input)
				{
					SpriteList.Types.SpriteInfo _o = CreateInstance();
					_o.MergeFrom(input);
					return _o;
				}
				public static SpriteList.Types.SpriteInfo ParseFrom(CodedInputStream input) {
					SpriteList.Types.SpriteInfo _o = CreateInstance();
					_o.MergeFrom(input);
					return _o;
				}
				/// <summary>
				/// Tags are field number × 8 + wire type. So 16 is field 2 as a varint, 34 is field
				/// 4 length-delimited, and 149 is field 18 as a fixed 32-bit float (18 × 8 + 5).
				/// </summary>
				public override void MergeFrom(CodedInputStream input) {
					uint tag = 0;
					while (input.ReadTag(ref tag)) {
						switch (tag) {
						// A zero tag cannot occur in valid wire data, so parsing stops with an
						// error.
						case 0: {
							throw InvalidProtocolBufferException.InvalidTag();
						}
						default: {
							// An end-group tag ends the enclosing group and returns. Other
							// unlisted tags have their values skipped rather than failing.
							if (WireFormat.IsEndGroupTag(tag)) {
								return;
							}
							input.SkipField();
							break;
						}
						case 10: {
							// Merges into the existing Header object in place, so repeated field 1
							// data combines.
							input.ReadMessage(Header);
							break;
						}
						case 16: {
							input.ReadUInt64(ref Id);
							break;
						}
						case 24: {
							input.ReadInt32(ref Hash);
							break;
						}
						case 34: {
							input.ReadString(ref SrdPath);
							break;
						}
						case 42: {
							input.ReadString(ref FilePath);
							break;
						}
						// Tag 50 is packed field 6 and 53 is a single float of field 6, and both
						// are appended to Pos.
						case 50:case 53: {
							if(Pos == null) {
								Pos = new List<float>();
							}
							input.ReadFloatArray(tag, Pos);
							break;
						}
						// Viewport uses the same pair for field 7: 58 is packed and 61 is a single
						// float.
						case 58:case 61: {
							if(Viewport == null) {
								Viewport = new List<float>();
							}
							input.ReadFloatArray(tag, Viewport);
							break;
						}
						// Field 8 colours arrive as 64 (one varint) or 66 (packed).
						case 64:case 66: {
							if(Vcolor == null) {
								Vcolor = new List<int>();
							}
							input.ReadInt32Array(tag, Vcolor);
							break;
						}
						case 72: {
							input.ReadInt32(ref ColorMul);
							break;
						}
						case 80: {
							input.ReadInt32(ref ColorAdd);
							break;
						}
						// Status is field 11 here but field 4 in Sprite3dInfo, so the two record
						// types cannot be decoded with each other's tags.
						case 88: {
							input.ReadEnum(ref Status);
							break;
						}
						case 98: {
							input.ReadMessage(Shader);
							break;
						}
						case 104: {
							input.ReadBool(ref IsBg);
							break;
						}
						case 112: {
							input.ReadBool(ref IsPolygon);
							break;
						}
						case 120: {
							input.ReadBool(ref IsBillbord);
							break;
						}
						// From field 16 on, each tag takes two varint bytes, and 128 is 16 × 8 +
						// 0.
						case 128: {
							input.ReadBool(ref BinaryEnabled);
							break;
						}
						case 136: {
							input.ReadBool(ref BinaryUseMul);
							break;
						}
						// Floats travel as fixed 32 bits, wire type 5, giving 18 × 8 + 5 = 149.
						case 149: {
							input.ReadFloat(ref BinaryMulBlend);
							break;
						}
						case 154: {
							input.ReadString(ref BinaryMulTexSrd);
							break;
						}
						case 162: {
							input.ReadString(ref BinaryMulTexPath);
							break;
						}
						case 173: {
							input.ReadFloat(ref BinaryNum0);
							break;
						}
						case 181: {
							input.ReadFloat(ref BinaryNum1);
							break;
						}
						case 189: {
							input.ReadFloat(ref BinaryPower);
							break;
						}
						case 194: {
							// BinaryOffset is a nested DrsVector2 merged in place, with tag 194 =
							// 24 × 8 + 2.
							input.ReadMessage(BinaryOffset);
							break;
						}
						case 200: {
							input.ReadInt32(ref RenderTargetMode);
							break;
						}
						case 208: {
							input.ReadInt32(ref RenderTargetCameraNo);
							break;
						}
						case 216: {
							input.ReadInt32(ref CameraNo);
							break;
						}
						// This is the highest field, 28 × 8 + 0 = 224. Any tag not listed falls to
						// the default branch.
						case 224: {
							input.ReadBool(ref DisableAutoScaling);
							break;
						}
						}
					}
				}
				/// <summary>
				/// Emits fields in number order and skips defaults. Header, Shader and BinaryOffset
				/// are written whenever they are non-null, even when their contents are all
				/// defaults.
				/// </summary>
				public override void WriteTo(CodedOutputStream output) {
					if (Header != null) {
						output.WriteMessage(1, Header);
					}
					if (Id != 0) {
						output.WriteUInt64(2, Id);
					}
					if (Hash != 0) {
						output.WriteInt32(3, Hash);
					}
					if (SrdPath != "") {
						output.WriteString(4, SrdPath);
					}
					if (FilePath != "") {
						output.WriteString(5, FilePath);
					}
					if (Pos != null) {
						output.WriteFloatArray(6, Pos);
					}
					if (Viewport != null) {
						output.WriteFloatArray(7, Viewport);
					}
					if (Vcolor != null) {
						output.WriteInt32Array(8, Vcolor);
					}
					if (ColorMul != 0) {
						output.WriteInt32(9, ColorMul);
					}
					if (ColorAdd != 0) {
						output.WriteInt32(10, ColorAdd);
					}
					// Written as field 11 to match the tag 88 that MergeFrom reads.
					if ((int) Status != 0) {
						output.WriteEnum(11, (int) Status, Status);
					}
					if (Shader != null) {
						output.WriteMessage(12, Shader);
					}
					if (IsBg != false) {
						output.WriteBool(13, IsBg);
					}
					if (IsPolygon != false) {
						output.WriteBool(14, IsPolygon);
					}
					if (IsBillbord != false) {
						output.WriteBool(15, IsBillbord);
					}
					if (BinaryEnabled != false) {
						output.WriteBool(16, BinaryEnabled);
					}
					if (BinaryUseMul != false) {
						output.WriteBool(17, BinaryUseMul);
					}
					// -0F equals 0F under float comparison, so a negative zero is not written and
					// reads back as positive zero.
					if (BinaryMulBlend != 0F) {
						output.WriteFloat(18, BinaryMulBlend);
					}
					if (BinaryMulTexSrd != "") {
						output.WriteString(19, BinaryMulTexSrd);
					}
					if (BinaryMulTexPath != "") {
						output.WriteString(20, BinaryMulTexPath);
					}
					if (BinaryNum0 != 0F) {
						output.WriteFloat(21, BinaryNum0);
					}
					if (BinaryNum1 != 0F) {
						output.WriteFloat(22, BinaryNum1);
					}
					if (BinaryPower != 0F) {
						output.WriteFloat(23, BinaryPower);
					}
					if (BinaryOffset != null) {
						output.WriteMessage(24, BinaryOffset);
					}
					if (RenderTargetMode != 0) {
						output.WriteInt32(25, RenderTargetMode);
					}
					if (RenderTargetCameraNo != 0) {
						output.WriteInt32(26, RenderTargetCameraNo);
					}
					if (CameraNo != 0) {
						output.WriteInt32(27, CameraNo);
					}
					if (DisableAutoScaling != false) {
						output.WriteBool(28, DisableAutoScaling);
					}
				}
				/// <summary>
				/// Recomputed on every access, including the nested Header, Shader and BinaryOffset
				/// sizes, so it always reflects the current field values.
				/// </summary>
				public override int SerializedSize {
					get { return CalcSerializedSize(); }
				}
				/// <summary>
				/// Must mirror WriteTo's conditions field for field. A float costs 5 bytes with a
				/// one-byte tag up to field 15, or 6 bytes with a two-byte tag from 16 on, so
				/// BinaryMulBlend at field 18 adds 6.
				/// </summary>
				private int CalcSerializedSize() {
					int size = 0;
					if (Header != null) {
						size += CodedOutputStream.ComputeMessageSize(1, Header);
					}
					if (Id != 0) {
						size += CodedOutputStream.ComputeUInt64Size(2, Id);
					}
					if (Hash != 0) {
						size += CodedOutputStream.ComputeInt32Size(3, Hash);
					}
					if (SrdPath != "") {
						size += CodedOutputStream.ComputeStringSize(4, SrdPath);
					}
					if (FilePath != "") {
						size += CodedOutputStream.ComputeStringSize(5, FilePath);
					}
					// Each element is counted with its own tag, so a four-entry Viewport adds 4 ×
					// 5 = 20 bytes.
					if (Pos != null) {
						foreach (float element in Pos) {
							size += CodedOutputStream.ComputeFloatSize(6, element);
						}
					}
					if (Viewport != null) {
						foreach (float element in Viewport) {
							size += CodedOutputStream.ComputeFloatSize(7, element);
						}
					}
					// Each int costs its own varint, and a negative value is sign-extended to ten
					// bytes, so a single -1 colour adds 1 + 10 = 11.
					if (Vcolor != null) {
						foreach (int element in Vcolor) {
							size += CodedOutputStream.ComputeInt32Size(8, element);
						}
					}
					if (ColorMul != 0) {
						size += CodedOutputStream.ComputeInt32Size(9, ColorMul);
					}
					if (ColorAdd != 0) {
						size += CodedOutputStream.ComputeInt32Size(10, ColorAdd);
					}
					if ((int) Status != 0) {
						size += CodedOutputStream.ComputeEnumSize(11, (int) Status);
					}
					if (Shader != null) {
						size += CodedOutputStream.ComputeMessageSize(12, Shader);
					}
					if (IsBg != false) {
						size += CodedOutputStream.ComputeBoolSize(13, IsBg);
					}
					if (IsPolygon != false) {
						size += CodedOutputStream.ComputeBoolSize(14, IsPolygon);
					}
					if (IsBillbord != false) {
						size += CodedOutputStream.ComputeBoolSize(15, IsBillbord);
					}
					if (BinaryEnabled != false) {
						size += CodedOutputStream.ComputeBoolSize(16, BinaryEnabled);
					}
					if (BinaryUseMul != false) {
						size += CodedOutputStream.ComputeBoolSize(17, BinaryUseMul);
					}
					if (BinaryMulBlend != 0F) {
						size += CodedOutputStream.ComputeFloatSize(18, BinaryMulBlend);
					}
					if (BinaryMulTexSrd != "") {
						size += CodedOutputStream.ComputeStringSize(19, BinaryMulTexSrd);
					}
					if (BinaryMulTexPath != "") {
						size += CodedOutputStream.ComputeStringSize(20, BinaryMulTexPath);
					}
					if (BinaryNum0 != 0F) {
						size += CodedOutputStream.ComputeFloatSize(21, BinaryNum0);
					}
					if (BinaryNum1 != 0F) {
						size += CodedOutputStream.ComputeFloatSize(22, BinaryNum1);
					}
					if (BinaryPower != 0F) {
						size += CodedOutputStream.ComputeFloatSize(23, BinaryPower);
					}
					if (BinaryOffset != null) {
						size += CodedOutputStream.ComputeMessageSize(24, BinaryOffset);
					}
					if (RenderTargetMode != 0) {
						size += CodedOutputStream.ComputeInt32Size(25, RenderTargetMode);
					}
					if (RenderTargetCameraNo != 0) {
						size += CodedOutputStream.ComputeInt32Size(26, RenderTargetCameraNo);
					}
					if (CameraNo != 0) {
						size += CodedOutputStream.ComputeInt32Size(27, CameraNo);
					}
					if (DisableAutoScaling != false) {
						size += CodedOutputStream.ComputeBoolSize(28, DisableAutoScaling);
					}
					// The total is the exact byte count of WriteTo's output, provided the two
					// methods test the same conditions.
					return size;
				}
			}
		}
	}
}
