/*
 * Holds two integers from a battle party-command menu, a menu choice and an auto-mode choice, as a
 * protocol buffer message with fields 1 and 2. ParseFrom builds an object with CreateInstance and
 * fills it through MergeFrom. MergeFrom maps varint tag 8 to the first field and tag 16 to the
 * second, skips unknown fields and throws on a zero tag. WriteTo writes each field only when it is
 * not zero, in field-number order, and CalcSerializedSize adds up the same pieces, so it always
 * matches what WriteTo produces.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    RPG战斗队伍指令菜单请求
    */

	public sealed class RpgBattlePartyCommandMenuRequest : Google.ProtocolBuffers.Message {
		public int SelectPartyCommandMenuResult = 0;
		/// <summary>
		/// This value travels as field 2, so on the wire it is tagged 16, which is 2 shifted left
		/// by three bits with wire type 0.
		/// </summary>
		public int SelectPartyCommandMenuAutomodeResult = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static RpgBattlePartyCommandMenuRequest CreateInstance() {
			RpgBattlePartyCommandMenuRequest data = new RpgBattlePartyCommandMenuRequest();
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static RpgBattlePartyCommandMenuRequest CreateEmpty() {
			RpgBattlePartyCommandMenuRequest data = new RpgBattlePartyCommandMenuRequest();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static RpgBattlePartyCommandMenuRequest DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// All DefaultInstance callers share this object, and both of its fields are public, so it
		/// must not be written to.
		/// </summary>
		private static readonly RpgBattlePartyCommandMenuRequest defaultInstance = new RpgBattlePartyCommandMenuRequest ();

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

		public static RpgBattlePartyCommandMenuRequest ParseFrom(byte[] data) {
			RpgBattlePartyCommandMenuRequest obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static RpgBattlePartyCommandMenuRequest ParseFrom(Stream input) {
			RpgBattlePartyCommandMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static RpgBattlePartyCommandMenuRequest ParseFrom(CodedInputStream input) {
			RpgBattlePartyCommandMenuRequest obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// The two fields are independent. Input that carries only tag 16 updates just the
			// auto-mode value and leaves the menu value as it was.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						// An end-group tag ends the read early. Any other unrecognized tag is
						// skipped, so new fields do not break older readers.
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 SelectPartyCommandMenuResult = 1
					case 8: {
						input.ReadInt32(ref SelectPartyCommandMenuResult);
						break;
					}
					// - int32 SelectPartyCommandMenuAutomodeResult = 2
					case 16: {
						input.ReadInt32(ref SelectPartyCommandMenuAutomodeResult);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// Each zero field is dropped. With both fields at 0 the message is empty, and parsing
			// it yields 0 for both.
			if (SelectPartyCommandMenuResult != 0) {
					output.WriteInt32(1, SelectPartyCommandMenuResult);
			}
			if (SelectPartyCommandMenuAutomodeResult != 0) {
					output.WriteInt32(2, SelectPartyCommandMenuAutomodeResult);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			int size = 0;
			// For example, a menu value of 2 and an auto-mode value of 1 give 2+2, which is 4
			// bytes. A menu value of 2 with auto-mode 0 gives 2 bytes.
			if (SelectPartyCommandMenuResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, SelectPartyCommandMenuResult);
					}
			if (SelectPartyCommandMenuAutomodeResult != 0) {
						size += CodedOutputStream.ComputeInt32Size (2, SelectPartyCommandMenuAutomodeResult);
					}

			return size;
		}

	}
}
