/*
 * Holds the integer picked from a battle monster-select menu as a single-field protocol buffer
 * message. ParseFrom creates an object through CreateInstance and then calls MergeFrom. MergeFrom
 * reads field 1 as varint tag 8, throws on a zero tag, stops at an end-group tag and skips other
 * fields. WriteTo writes the value only when it is not zero, and CalcSerializedSize predicts that
 * same length.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    RPG 战斗怪物选择菜单请求
    */

	public sealed class RpgBattleMonsterSelectMenuRequest : Google.ProtocolBuffers.Message {
		public int SelectMonsterSelectResult = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static RpgBattleMonsterSelectMenuRequest CreateInstance() {
			RpgBattleMonsterSelectMenuRequest data = new RpgBattleMonsterSelectMenuRequest();
			// Finish does nothing here, so the object leaves this method with its field at 0.
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static RpgBattleMonsterSelectMenuRequest CreateEmpty() {
			RpgBattleMonsterSelectMenuRequest data = new RpgBattleMonsterSelectMenuRequest();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static RpgBattleMonsterSelectMenuRequest DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// This single object is returned to all callers. Assigning SelectMonsterSelectResult on it
		/// would change what every caller reads.
		/// </summary>
		private static readonly RpgBattleMonsterSelectMenuRequest defaultInstance = new RpgBattleMonsterSelectMenuRequest ();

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

		public static RpgBattleMonsterSelectMenuRequest ParseFrom(byte[] data) {
			RpgBattleMonsterSelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static RpgBattleMonsterSelectMenuRequest ParseFrom(Stream input) {
			RpgBattleMonsterSelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static RpgBattleMonsterSelectMenuRequest ParseFrom(CodedInputStream input) {
			RpgBattleMonsterSelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// Parsing into an object that already holds a value overwrites it only if field 1 is
			// present.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						// Skipping unknown tags means a message from a sender with more fields
						// still parses, and the extra data is dropped.
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 SelectMonsterSelectResult = 1
					case 8: {
						input.ReadInt32(ref SelectMonsterSelectResult);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// Zero is not written, so a selection encoded as 0 is indistinguishable from no
			// selection.
			if (SelectMonsterSelectResult != 0) {
					output.WriteInt32(1, SelectMonsterSelectResult);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			int size = 0;
			// For example, a value of 4 takes 2 bytes: tag 8 and a one-byte varint. A value of 0
			// takes none.
			if (SelectMonsterSelectResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, SelectMonsterSelectResult);
					}

			return size;
		}

	}
}
