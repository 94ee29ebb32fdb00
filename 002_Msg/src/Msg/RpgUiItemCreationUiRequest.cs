/*
 * Holds seven integer results from the item-creation screen as a protocol buffer message, one per
 * UI step, under field numbers 1 to 6 and 12. Each ParseFrom overload builds an object with
 * CreateInstance and fills it through MergeFrom, which matches each varint tag to its field. The
 * tag is the field number shifted left by three bits, so field 1 is tag 8 and field 12 is tag 96.
 * WriteTo writes the non-zero fields in field-number order, and CalcSerializedSize sums the same
 * fields. Adding a field therefore means a new tag case, a write and a size term.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    RPG明细清单创造UI 请求
    */

	public sealed class RpgUiItemCreationUiRequest : Google.ProtocolBuffers.Message {
		public int SelectCreationResult = 0;
		public int SelectEquipePkgSelectResult = 0;
		public int SelectEquipeSelectResult = 0;
		public int SelectMaterialViewerResult = 0;
		public int SelectYnResult = 0;
		public int SelectConfirmResult = 0;
		/// <summary>
		/// This value is field 12, not 7, so its tag is 96. Fields 7 to 11 have no member here, and
		/// MergeFrom skips them as unknown.
		/// </summary>
		public int SelectCreationFocusResult = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static RpgUiItemCreationUiRequest CreateInstance() {
			RpgUiItemCreationUiRequest data = new RpgUiItemCreationUiRequest();
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static RpgUiItemCreationUiRequest CreateEmpty() {
			RpgUiItemCreationUiRequest data = new RpgUiItemCreationUiRequest();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static RpgUiItemCreationUiRequest DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// Shared by every DefaultInstance caller. All seven fields are public, so none may be
		/// assigned on it.
		/// </summary>
		private static readonly RpgUiItemCreationUiRequest defaultInstance = new RpgUiItemCreationUiRequest ();

		// - init fields

		/**
		** 设置初始值
		*/
		public override void Init () {
		}

		/**
		** 在序列化/反序列化后结束，做数据常规处理
		*/
		public override void Finish () {
		}

		// - ParseFrom

		public static RpgUiItemCreationUiRequest ParseFrom(byte[] data) {
			RpgUiItemCreationUiRequest obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static RpgUiItemCreationUiRequest ParseFrom(Stream input) {
			RpgUiItemCreationUiRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static RpgUiItemCreationUiRequest ParseFrom(CodedInputStream input) {
			RpgUiItemCreationUiRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// Each tag updates only its own field, so partial input leaves the other fields
			// unchanged. A field that is repeated keeps its last value.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						// Returning on an end-group tag ends the read early. Any other unknown
						// tag, including tags for fields 7 to 11, is passed to SkipField.
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 SelectCreationResult = 1
					case 8: {
						input.ReadInt32(ref SelectCreationResult);
						break;
					}
					// - int32 SelectEquipePkgSelectResult = 2
					case 16: {
						input.ReadInt32(ref SelectEquipePkgSelectResult);
						break;
					}
					// - int32 SelectEquipeSelectResult = 3
					case 24: {
						input.ReadInt32(ref SelectEquipeSelectResult);
						break;
					}
					// - int32 SelectMaterialViewerResult = 4
					case 32: {
						input.ReadInt32(ref SelectMaterialViewerResult);
						break;
					}
					// - int32 SelectYnResult = 5
					case 40: {
						input.ReadInt32(ref SelectYnResult);
						break;
					}
					// - int32 SelectConfirmResult = 6
					case 48: {
						input.ReadInt32(ref SelectConfirmResult);
						break;
					}
					// - int32 SelectCreationFocusResult = 12
					case 96: {
						// Tag 96 is 12 times 8 with wire type 0. Because it is below 128, it still
						// fits in a single tag byte.
						input.ReadInt32(ref SelectCreationFocusResult);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// Every field set to zero is left out, so an object whose fields are all 0 writes
			// nothing, and each absent field reads back as 0.
			if (SelectCreationResult != 0) {
					output.WriteInt32(1, SelectCreationResult);
			}
			if (SelectEquipePkgSelectResult != 0) {
					output.WriteInt32(2, SelectEquipePkgSelectResult);
			}
			if (SelectEquipeSelectResult != 0) {
					output.WriteInt32(3, SelectEquipeSelectResult);
			}
			if (SelectMaterialViewerResult != 0) {
					output.WriteInt32(4, SelectMaterialViewerResult);
			}
			if (SelectYnResult != 0) {
					output.WriteInt32(5, SelectYnResult);
			}
			if (SelectConfirmResult != 0) {
					output.WriteInt32(6, SelectConfirmResult);
			}
			// Field 12 comes last because the fields are written in ascending field-number order.
			if (SelectCreationFocusResult != 0) {
					output.WriteInt32(12, SelectCreationFocusResult);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			// Each non-zero field adds one tag byte plus its varint length. For example,
			// SelectCreationResult 1, SelectYnResult 1 and SelectCreationFocusResult 300 give
			// 2+2+3, which is 7 bytes.
			int size = 0;
			if (SelectCreationResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, SelectCreationResult);
					}
			if (SelectEquipePkgSelectResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (2, SelectEquipePkgSelectResult);
					}
			if (SelectEquipeSelectResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (3, SelectEquipeSelectResult);
					}
			if (SelectMaterialViewerResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (4, SelectMaterialViewerResult);
					}
			if (SelectYnResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (5, SelectYnResult);
					}
			if (SelectConfirmResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (6, SelectConfirmResult);
					}
			if (SelectCreationFocusResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (12, SelectCreationFocusResult);
					}

			return size;
		}

	}
}
