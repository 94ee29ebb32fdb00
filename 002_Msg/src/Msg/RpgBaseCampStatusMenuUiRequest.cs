/*
 * Carries twenty-one integer results from a status menu UI as one flat protocol buffer message.
 * Every field is an int32 with a default of 0. MergeFrom maps each tag to exactly one field.
 * WriteTo writes only the nonzero fields, in field-number order from 1 to 21, and
 * CalcSerializedSize adds up the sizes of those same fields. Adding a field needs four matching
 * edits with the same number: a case in MergeFrom, the field itself, a WriteTo branch and a size
 * branch.
 */
namespace Msg {
	#region RpgBaseCampStatusMenuUiRequest
	public sealed class RpgBaseCampStatusMenuUiRequest : Google.ProtocolBuffers.Message {
		public RpgBaseCampStatusMenuUiRequest() { }
		public static RpgBaseCampStatusMenuUiRequest CreateInstance() {
			var ret = new RpgBaseCampStatusMenuUiRequest();
			ret.Finish();
			return ret;
		}
		//---------------------------------------------------------------------
		public static RpgBaseCampStatusMenuUiRequest CreateEmpty() {
			return new RpgBaseCampStatusMenuUiRequest();
		}
		//---------------------------------------------------------------------
		#region DefaultInstance
		private static readonly RpgBaseCampStatusMenuUiRequest defaultInstance = new RpgBaseCampStatusMenuUiRequest();
		public static RpgBaseCampStatusMenuUiRequest DefaultInstance {
			get { return defaultInstance; }
		}
		#endregion
		//---------------------------------------------------------------------
		public override void Init() {
		}
		public override void Finish() {
		}
		//---------------------------------------------------------------------
		#region ParseFrom
		public static RpgBaseCampStatusMenuUiRequest ParseFrom(byte[] data) {
			// Starts from a fresh instance, so any field absent from data keeps its default of 0.
			var ret = CreateInstance();
			ret.MergeFrom(data);
			return ret;
		}
		public static RpgBaseCampStatusMenuUiRequest ParseFrom(System.IO.Stream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		public static RpgBaseCampStatusMenuUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		#endregion
		public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
			uint tag = 0;
			// The loop runs while ReadTag reports another tag; fields can arrive in any order and
			// each case assigns directly.
			while (input.ReadTag(ref tag)) {
				switch (tag) {
				// A tag of 0 carries no valid field number, so the parse stops with an exception.
				// When MergeFrom was called on an existing object, fields read before that point
				// keep their new values.
				case 0: {
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				}
				// An end-group tag ends this message's parse; any other unlisted tag is skipped
				// together with its payload.
				default: {
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				}/// case 0,default
				// Each tag here is the field number times eight, with wire type 0: 8 is field 1,
				// 72 is field 9 (DoResult) and 168 is field 21.
				case 8: {
					input.ReadInt32(ref SelectStatusResult);
					break;
				}// case 8
				case 16: {
					input.ReadInt32(ref SelectStatusMemberResult);
					break;
				}// case 16
				case 24: {
					input.ReadInt32(ref SelectCharaSelectResult);
					break;
				}// case 24
				case 32: {
					input.ReadInt32(ref SelectCharaselectSlotResult);
					break;
				}// case 32
				case 40: {
					input.ReadInt32(ref SelectCharaselectLongClickResult);
					break;
				}// case 40
				case 48: {
					input.ReadInt32(ref SelectCharaselectRemoveCharacterResult);
					break;
				}// case 48
				case 56: {
					input.ReadInt32(ref SelectCharaselectSelectId);
					break;
				}// case 56
				case 64: {
					input.ReadInt32(ref SelectMenuPkgSelectResult);
					break;
				}// case 64
				case 72: {
					input.ReadInt32(ref DoResult);
					break;
				}// case 72
				case 80: {
					input.ReadInt32(ref SelectSkillDialogYnResult);
					break;
				}// case 80
				case 88: {
					input.ReadInt32(ref SelectSkillDialogConfiemResult);
					break;
				}// case 88
				case 96: {
					input.ReadInt32(ref SelectDialogYnResult);
					break;
				}// case 96
				case 104: {
					input.ReadInt32(ref SelectConfirmResult);
					break;
				}// case 104
				case 112: {
					input.ReadInt32(ref SelectItemBagResult);
					break;
				}// case 112
				case 120: {
					input.ReadInt32(ref SelectItemBagFocusResult);
					break;
				}// case 120
				// From field 16 onward the tag value is 128 or more, so on the wire its varint
				// takes two bytes; the case value is still the plain tag number.
				case 128: {
					input.ReadInt32(ref SelectItemBagSelectId);
					break;
				}// case 128
				case 136: {
					input.ReadInt32(ref SelectItemBagYnResult);
					break;
				}// case 136
				case 144: {
					input.ReadInt32(ref SelectEquipementResult);
					break;
				}// case 144
				case 152: {
					input.ReadInt32(ref SelectEquipementFocusResult);
					break;
				}// case 152
				case 160: {
					input.ReadInt32(ref SelectEquipementSelectId);
					break;
				}// case 160
				case 168: {
					input.ReadInt32(ref SelectEquipementYnResult);
					break;
				}// case 168
				}// switch
			}// while
		}// MergeFrom
		//---------------------------------------------------------------------
		public int SelectStatusResult = 0;
		public int SelectStatusMemberResult = 0;
		public int SelectCharaSelectResult = 0;
		public int SelectCharaselectSlotResult = 0;
		public int SelectCharaselectLongClickResult = 0;
		public int SelectCharaselectRemoveCharacterResult = 0;
		public int SelectCharaselectSelectId = 0;
		public int SelectMenuPkgSelectResult = 0;
		public int DoResult = 0;
		public int SelectSkillDialogYnResult = 0;
		public int SelectSkillDialogConfiemResult = 0;
		public int SelectDialogYnResult = 0;
		public int SelectConfirmResult = 0;
		public int SelectItemBagResult = 0;
		public int SelectItemBagFocusResult = 0;
		public int SelectItemBagSelectId = 0;
		public int SelectItemBagYnResult = 0;
		public int SelectEquipementResult = 0;
		public int SelectEquipementFocusResult = 0;
		public int SelectEquipementSelectId = 0;
		public int SelectEquipementYnResult = 0;
		//---------------------------------------------------------------------
		#region WriteTo
		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
			// Zero is treated as not set: a result of 0 is never written and reads back as 0, so 0
			// cannot be told apart from an absent field.
			if(SelectStatusResult != 0) {
				output.WriteInt32(1, SelectStatusResult);
			}
			if(SelectStatusMemberResult != 0) {
				output.WriteInt32(2, SelectStatusMemberResult);
			}
			if(SelectCharaSelectResult != 0) {
				output.WriteInt32(3, SelectCharaSelectResult);
			}
			if(SelectCharaselectSlotResult != 0) {
				output.WriteInt32(4, SelectCharaselectSlotResult);
			}
			if(SelectCharaselectLongClickResult != 0) {
				output.WriteInt32(5, SelectCharaselectLongClickResult);
			}
			if(SelectCharaselectRemoveCharacterResult != 0) {
				output.WriteInt32(6, SelectCharaselectRemoveCharacterResult);
			}
			if(SelectCharaselectSelectId != 0) {
				output.WriteInt32(7, SelectCharaselectSelectId);
			}
			if(SelectMenuPkgSelectResult != 0) {
				output.WriteInt32(8, SelectMenuPkgSelectResult);
			}
			// Field 9 with value 1 is written as the tag byte 72 followed by the value byte 1, 2
			// bytes in all.
			if(DoResult != 0) {
				output.WriteInt32(9, DoResult);
			}
			if(SelectSkillDialogYnResult != 0) {
				output.WriteInt32(10, SelectSkillDialogYnResult);
			}
			if(SelectSkillDialogConfiemResult != 0) {
				output.WriteInt32(11, SelectSkillDialogConfiemResult);
			}
			if(SelectDialogYnResult != 0) {
				output.WriteInt32(12, SelectDialogYnResult);
			}
			if(SelectConfirmResult != 0) {
				output.WriteInt32(13, SelectConfirmResult);
			}
			if(SelectItemBagResult != 0) {
				output.WriteInt32(14, SelectItemBagResult);
			}
			if(SelectItemBagFocusResult != 0) {
				output.WriteInt32(15, SelectItemBagFocusResult);
			}
			// Field 16 needs a two-byte tag, so SelectItemBagSelectId 5 is written as 3 bytes.
			if(SelectItemBagSelectId != 0) {
				output.WriteInt32(16, SelectItemBagSelectId);
			}
			if(SelectItemBagYnResult != 0) {
				output.WriteInt32(17, SelectItemBagYnResult);
			}
			if(SelectEquipementResult != 0) {
				output.WriteInt32(18, SelectEquipementResult);
			}
			if(SelectEquipementFocusResult != 0) {
				output.WriteInt32(19, SelectEquipementFocusResult);
			}
			if(SelectEquipementSelectId != 0) {
				output.WriteInt32(20, SelectEquipementSelectId);
			}
			if(SelectEquipementYnResult != 0) {
				output.WriteInt32(21, SelectEquipementYnResult);
			}
		}
		/// <summary>
		/// Nothing is cached; each read walks all twenty-one fields again.
		/// </summary>
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			// A request with only DoResult 1 totals 2 bytes; adding SelectEquipementYnResult 1
			// brings the total to 2 + 3 = 5.
			if(SelectStatusResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectStatusResult);
			}
			if(SelectStatusMemberResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SelectStatusMemberResult);
			}
			if(SelectCharaSelectResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, SelectCharaSelectResult);
			}
			if(SelectCharaselectSlotResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, SelectCharaselectSlotResult);
			}
			if(SelectCharaselectLongClickResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, SelectCharaselectLongClickResult);
			}
			if(SelectCharaselectRemoveCharacterResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, SelectCharaselectRemoveCharacterResult);
			}
			if(SelectCharaselectSelectId != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(7, SelectCharaselectSelectId);
			}
			if(SelectMenuPkgSelectResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, SelectMenuPkgSelectResult);
			}
			if(DoResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, DoResult);
			}
			// A negative result is sign-extended to ten varint bytes, so SelectSkillDialogYnResult
			// -1 costs 1 + 10 = 11.
			if(SelectSkillDialogYnResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(10, SelectSkillDialogYnResult);
			}
			if(SelectSkillDialogConfiemResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(11, SelectSkillDialogConfiemResult);
			}
			if(SelectDialogYnResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(12, SelectDialogYnResult);
			}
			if(SelectConfirmResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(13, SelectConfirmResult);
			}
			if(SelectItemBagResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(14, SelectItemBagResult);
			}
			if(SelectItemBagFocusResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(15, SelectItemBagFocusResult);
			}
			// From here on each field costs at least 3 bytes when set, because of its two-byte
			// tag.
			if(SelectItemBagSelectId != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(16, SelectItemBagSelectId);
			}
			if(SelectItemBagYnResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(17, SelectItemBagYnResult);
			}
			if(SelectEquipementResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(18, SelectEquipementResult);
			}
			if(SelectEquipementFocusResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(19, SelectEquipementFocusResult);
			}
			if(SelectEquipementSelectId != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(20, SelectEquipementSelectId);
			}
			if(SelectEquipementYnResult != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(21, SelectEquipementYnResult);
			}
			// This must equal the number of bytes WriteTo emits, since callers use SerializedSize
			// to size buffers and length prefixes.
			return size;
		}
		#endregion // WriteTo
	}//RpgBaseCampStatusMenuUiRequest
	#endregion //RpgBaseCampStatusMenuUiRequest
}
