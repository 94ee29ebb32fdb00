/*
 * Holds the integer picked from a battle party-select menu as a single-field protocol buffer
 * message. Each ParseFrom overload gets a fresh object from CreateInstance and passes the input to
 * MergeFrom, which sets the field from varint tag 8 and skips other fields. WriteTo omits a zero
 * value, and CalcSerializedSize follows the same rule, so a zero selection serializes to nothing.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    RPG 战斗队伍选择菜单请求
    */

	public sealed class RpgBattlePartySelectMenuRequest : Google.ProtocolBuffers.Message {
		public int SelectPartySelectMenuResult = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static RpgBattlePartySelectMenuRequest CreateInstance() {
			RpgBattlePartySelectMenuRequest data = new RpgBattlePartySelectMenuRequest();
			// Because Finish is empty, this and CreateEmpty differ only in name for now.
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static RpgBattlePartySelectMenuRequest CreateEmpty() {
			RpgBattlePartySelectMenuRequest data = new RpgBattlePartySelectMenuRequest();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static RpgBattlePartySelectMenuRequest DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// Every DefaultInstance caller receives this same object. Its public field must stay
		/// untouched, or all of those callers would see the change.
		/// </summary>
		private static readonly RpgBattlePartySelectMenuRequest defaultInstance = new RpgBattlePartySelectMenuRequest ();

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

		public static RpgBattlePartySelectMenuRequest ParseFrom(byte[] data) {
			RpgBattlePartySelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static RpgBattlePartySelectMenuRequest ParseFrom(Stream input) {
			RpgBattlePartySelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static RpgBattlePartySelectMenuRequest ParseFrom(CodedInputStream input) {
			RpgBattlePartySelectMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// If field 1 is repeated in the input, the last occurrence is kept. If it is missing,
			// the previous value stays.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						// The wire format never uses tag 0, so meeting it means the bytes are
						// malformed.
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 SelectPartySelectMenuResult = 1
					case 8: {
						input.ReadInt32(ref SelectPartySelectMenuResult);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// A 0 selection is left out, so the receiver reads it back as 0 without being able to
			// tell it was sent.
			if (SelectPartySelectMenuResult != 0) {
					output.WriteInt32(1, SelectPartySelectMenuResult);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			int size = 0;
			// For example, a selection of 127 fits in one varint byte, so the total is 2 bytes. A
			// selection of 128 needs two value bytes, so the total is 3.
			if (SelectPartySelectMenuResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, SelectPartySelectMenuResult);
					}

			return size;
		}

	}
}
