/*
 * Holds the integer picked from a battle skill-select menu as a single-field protocol buffer
 * message. ParseFrom calls CreateInstance and then MergeFrom, which reads field 1 from varint tag
 * 8, stops at an end-group tag and skips any unknown field. WriteTo writes the value only when it
 * is not zero, and CalcSerializedSize counts exactly that, so any change to the omission rule must
 * be made in both.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    RPG 战斗技能选择菜单请求
    */

	public sealed class RpgBattleSkillSelectMenuRequest : Google.ProtocolBuffers.Message {
		public int SelectSkillSelectMenuResult = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static RpgBattleSkillSelectMenuRequest CreateInstance() {
			RpgBattleSkillSelectMenuRequest data = new RpgBattleSkillSelectMenuRequest();
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static RpgBattleSkillSelectMenuRequest CreateEmpty() {
			RpgBattleSkillSelectMenuRequest data = new RpgBattleSkillSelectMenuRequest();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static RpgBattleSkillSelectMenuRequest DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// This is a single shared object for DefaultInstance. SelectSkillSelectMenuResult is
		/// public, so assigning it here would leak into every use of the default.
		/// </summary>
		private static readonly RpgBattleSkillSelectMenuRequest defaultInstance = new RpgBattleSkillSelectMenuRequest ();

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

		public static RpgBattleSkillSelectMenuRequest ParseFrom(byte[] data) {
			RpgBattleSkillSelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static RpgBattleSkillSelectMenuRequest ParseFrom(Stream input) {
			RpgBattleSkillSelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static RpgBattleSkillSelectMenuRequest ParseFrom(CodedInputStream input) {
			RpgBattleSkillSelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// Merging keeps the old value unless field 1 appears. When it appears more than once,
			// the last value is the one kept.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						// Returning here lets the message sit inside a group. Other unknown tags
						// are skipped so that extra fields are tolerated.
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 SelectSkillSelectMenuResult = 1
					case 8: {
						input.ReadInt32(ref SelectSkillSelectMenuResult);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// A skill pick of 0 is never sent and reads back as 0.
			if (SelectSkillSelectMenuResult != 0) {
					output.WriteInt32(1, SelectSkillSelectMenuResult);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			int size = 0;
			// For example, a pick of 10 costs 1 byte for tag 8 plus 1 value byte, which is 2
			// bytes.
			if (SelectSkillSelectMenuResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, SelectSkillSelectMenuResult);
					}

			return size;
		}

	}
}
