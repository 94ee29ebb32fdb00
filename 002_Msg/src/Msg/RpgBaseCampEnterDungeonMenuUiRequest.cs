/*
 * Holds one integer choice from a base-camp dungeon-entry menu as a single-field protocol buffer
 * message. ParseFrom builds a fresh object with CreateInstance and fills it through MergeFrom,
 * which reads field 1 under varint tag 8 and skips any other field. WriteTo writes the value only
 * when it is not zero, and CalcSerializedSize mirrors that, so a zero choice encodes as an empty
 * message.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    基地入口菜单请求
    */

	public sealed class RpgBaseCampEnterDungeonMenuUiRequest : Google.ProtocolBuffers.Message {
		public int SelectResult = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static RpgBaseCampEnterDungeonMenuUiRequest CreateInstance() {
			RpgBaseCampEnterDungeonMenuUiRequest data = new RpgBaseCampEnterDungeonMenuUiRequest();
			// Finish has an empty body, so CreateInstance and CreateEmpty currently give the same
			// object.
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static RpgBaseCampEnterDungeonMenuUiRequest CreateEmpty() {
			RpgBaseCampEnterDungeonMenuUiRequest data = new RpgBaseCampEnterDungeonMenuUiRequest();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static RpgBaseCampEnterDungeonMenuUiRequest DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// This single object is handed to every DefaultInstance caller. SelectResult is public, so
		/// writing to it would affect them all.
		/// </summary>
		private static readonly RpgBaseCampEnterDungeonMenuUiRequest defaultInstance = new RpgBaseCampEnterDungeonMenuUiRequest ();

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

		public static RpgBaseCampEnterDungeonMenuUiRequest ParseFrom(byte[] data) {
			RpgBaseCampEnterDungeonMenuUiRequest obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static RpgBaseCampEnterDungeonMenuUiRequest ParseFrom(Stream input) {
			RpgBaseCampEnterDungeonMenuUiRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static RpgBaseCampEnterDungeonMenuUiRequest ParseFrom(CodedInputStream input) {
			RpgBaseCampEnterDungeonMenuUiRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// If field 1 appears more than once, the last value wins. Empty input leaves
			// SelectResult at whatever it held before.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						// An end-group tag returns early, which lets this message be read as a
						// nested group. Unknown fields are skipped instead of raising an error.
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 SelectResult = 1
					case 8: {
						input.ReadInt32(ref SelectResult);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// A result of 0 cannot be told apart from no result on the wire, so any menu code that
			// uses 0 as a real choice arrives as absent.
			if (SelectResult != 0) {
					output.WriteInt32(1, SelectResult);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			int size = 0;
			// For example, SelectResult 3 costs two bytes, one for tag 8 and one for the value.
			// Values from 128 to 16383 need a second value byte.
			if (SelectResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, SelectResult);
					}

			return size;
		}

	}
}
