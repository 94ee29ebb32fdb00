/*
 * Represents one item slot with an equipment flag, an item id, an equipping character id and a
 * count, in protocol buffer form. ParseFrom creates a fresh instance and runs MergeFrom, which
 * maps tags 8, 16, 24 and 32 to fields 1 to 4 in the order they are declared. WriteTo writes only
 * the fields that differ from false or 0. CalcSerializedSize, read through SerializedSize, adds
 * the size of those same fields. The instance is used as an element of
 * CurrentItemSelectInfoPackage, where each one is written as a nested message.
 */
namespace Msg {
	#region CurrentItemSelectInfo
	public sealed class CurrentItemSelectInfo : Google.ProtocolBuffers.Message {
		public CurrentItemSelectInfo() { }
		public static CurrentItemSelectInfo CreateInstance() {
			var ret = new CurrentItemSelectInfo();
			ret.Finish();
			return ret;
		}
		//---------------------------------------------------------------------
		public static CurrentItemSelectInfo CreateEmpty() {
			return new CurrentItemSelectInfo();
		}
		//---------------------------------------------------------------------
		#region DefaultInstance
		private static readonly CurrentItemSelectInfo defaultInstance = new CurrentItemSelectInfo();
		public static CurrentItemSelectInfo DefaultInstance {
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
		public static CurrentItemSelectInfo ParseFrom(byte[] data) {
			var ret = CreateInstance();
			ret.MergeFrom(data);
			return ret;
		}
		public static CurrentItemSelectInfo ParseFrom(System.IO.Stream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		public static CurrentItemSelectInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		#endregion
		public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
			uint tag = 0;
			// ReadTag fills tag on each pass; the loop ends when it reports no further tag, or
			// earlier on an end-group tag.
			while (input.ReadTag(ref tag)) {
				switch (tag) {
				case 0: {
					// A field number of 0 cannot occur in a valid tag, so the parse stops with an
					// exception.
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				}
				default: {
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				}/// case 0,default
				// Tags 8, 16, 24 and 32 are fields 1 to 4, all varints; a repeated field
				// overwrites the value read before it.
				case 8: {
					input.ReadBool(ref IsEquipment);
					break;
				}// case 8
				case 16: {
					input.ReadInt32(ref ItemId);
					break;
				}// case 16
				case 24: {
					input.ReadInt32(ref EquipCharaId);
					break;
				}// case 24
				case 32: {
					input.ReadInt32(ref Count);
					break;
				}// case 32
				}// switch
			}// while
		}// MergeFrom
		//---------------------------------------------------------------------
		public bool IsEquipment = false;
		public int ItemId = 0;
		public int EquipCharaId = 0;
		public int Count = 0;
		//---------------------------------------------------------------------
		#region WriteTo
		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
			// Because false and 0 are skipped, an instance with all defaults serializes to zero
			// bytes, and parsing an empty input returns those same defaults.
			if(IsEquipment != false) {
				output.WriteBool(1, IsEquipment);
			}
			if(ItemId != 0) {
				output.WriteInt32(2, ItemId);
			}
			if(EquipCharaId != 0) {
				output.WriteInt32(3, EquipCharaId);
			}
			if(Count != 0) {
				output.WriteInt32(4, Count);
			}
		}
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			// A true IsEquipment costs 2 bytes, one for the tag and one for the value; ItemId 1000
			// costs 1 + 2 = 3.
			if(IsEquipment != false) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsEquipment);
			}
			if(ItemId != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, ItemId);
			}
			if(EquipCharaId != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, EquipCharaId);
			}
			if(Count != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Count);
			}
			// Keep each branch here matched to its WriteTo branch, or a parent's length prefix for
			// this message will be wrong.
			return size;
		}
		#endregion // WriteTo
	}//CurrentItemSelectInfo
	#endregion //CurrentItemSelectInfo
}
