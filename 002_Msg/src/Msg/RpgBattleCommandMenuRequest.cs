/*
 * Holds the integer picked from a battle command menu as a single-field protocol buffer message.
 * Each ParseFrom overload creates an object with CreateInstance and hands the input to MergeFrom,
 * which stores field 1, read under varint tag 8, and skips anything else. WriteTo emits the value
 * only when it is not zero, and CalcSerializedSize counts only what WriteTo emits, so both must be
 * edited together.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    RPG 战斗命令菜单请求
    */

	public sealed class RpgBattleCommandMenuRequest : Google.ProtocolBuffers.Message {
		public int SelectBattleCommandMenuResult = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static RpgBattleCommandMenuRequest CreateInstance() {
			RpgBattleCommandMenuRequest data = new RpgBattleCommandMenuRequest();
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static RpgBattleCommandMenuRequest CreateEmpty() {
			RpgBattleCommandMenuRequest data = new RpgBattleCommandMenuRequest();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static RpgBattleCommandMenuRequest DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// This object is shared by all DefaultInstance callers and has a public mutable field, so
		/// it is meant to be left at zero.
		/// </summary>
		private static readonly RpgBattleCommandMenuRequest defaultInstance = new RpgBattleCommandMenuRequest ();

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

		public static RpgBattleCommandMenuRequest ParseFrom(byte[] data) {
			RpgBattleCommandMenuRequest obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static RpgBattleCommandMenuRequest ParseFrom(Stream input) {
			RpgBattleCommandMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static RpgBattleCommandMenuRequest ParseFrom(CodedInputStream input) {
			RpgBattleCommandMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// The field keeps its earlier value when the input holds no field 1. When there are
			// several, the last one wins.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						// Returning on an end-group tag lets this message be read inside a group.
						// Other unknown tags are consumed by SkipField so parsing carries on.
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 SelectBattleCommandMenuResult = 1
					case 8: {
						input.ReadInt32(ref SelectBattleCommandMenuResult);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// A pick of 0 is dropped from the output and comes back as 0 after parsing.
			if (SelectBattleCommandMenuResult != 0) {
					output.WriteInt32(1, SelectBattleCommandMenuResult);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			int size = 0;
			// For example, a pick of 200 costs 1 byte for the tag and 2 bytes for the varint,
			// which is 3 bytes.
			if (SelectBattleCommandMenuResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, SelectBattleCommandMenuResult);
					}

			return size;
		}

	}
}
