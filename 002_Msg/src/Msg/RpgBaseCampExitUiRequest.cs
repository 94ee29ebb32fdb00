/*
 * Holds one integer answer from a base-camp exit prompt as a single-field protocol buffer message.
 * ParseFrom makes an object with CreateInstance and fills it through MergeFrom, which reads field
 * 1 as varint tag 8 and skips any other field. WriteTo and CalcSerializedSize both leave out a
 * zero answer, so they must change together if the rule for omitting values changes.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    基地出口UI请求
    */

	public sealed class RpgBaseCampExitUiRequest : Google.ProtocolBuffers.Message {
		public int SelectYnResult = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static RpgBaseCampExitUiRequest CreateInstance() {
			RpgBaseCampExitUiRequest data = new RpgBaseCampExitUiRequest();
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static RpgBaseCampExitUiRequest CreateEmpty() {
			RpgBaseCampExitUiRequest data = new RpgBaseCampExitUiRequest();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static RpgBaseCampExitUiRequest DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// Every caller of DefaultInstance gets this same object, so its public field must not be
		/// assigned.
		/// </summary>
		private static readonly RpgBaseCampExitUiRequest defaultInstance = new RpgBaseCampExitUiRequest ();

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

		public static RpgBaseCampExitUiRequest ParseFrom(byte[] data) {
			RpgBaseCampExitUiRequest obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static RpgBaseCampExitUiRequest ParseFrom(Stream input) {
			RpgBaseCampExitUiRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static RpgBaseCampExitUiRequest ParseFrom(CodedInputStream input) {
			RpgBaseCampExitUiRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// The loop stops when the input ends or an end-group tag arrives. A repeated field 1
			// overwrites the earlier value.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						// A tag of 0 is never valid in the wire format, so it is treated as
						// corrupt input.
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 SelectYnResult = 1
					case 8: {
						input.ReadInt32(ref SelectYnResult);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// Omitting 0 means the reader cannot tell a zero answer from a missing one.
			if (SelectYnResult != 0) {
					output.WriteInt32(1, SelectYnResult);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			int size = 0;
			// For example, an answer of 1 gives tag 8 plus one value byte, which is 2 bytes in
			// total. Zero gives an empty message of 0 bytes.
			if (SelectYnResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, SelectYnResult);
					}

			return size;
		}

	}
}
