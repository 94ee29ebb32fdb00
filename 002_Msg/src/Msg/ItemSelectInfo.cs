/*
 * Describes an item entry as a protocol buffer message with two nested UnicodeString messages, for
 * name and description, plus an integer id and an equipment flag. ParseFrom creates a fresh
 * instance, whose field initializers have already created both UnicodeString objects, and
 * MergeFrom reads into those objects in place. WriteTo writes the nested messages whenever their
 * reference is non-null, but writes the id and flag only when they are not 0 or false.
 * CalcSerializedSize applies the same tests.
 */
namespace Msg {
	#region ItemSelectInfo
	public sealed class ItemSelectInfo : Google.ProtocolBuffers.Message {
		public ItemSelectInfo() { }
		public static ItemSelectInfo CreateInstance() {
			var ret = new ItemSelectInfo();
			ret.Finish();
			return ret;
		}
		//---------------------------------------------------------------------
		public static ItemSelectInfo CreateEmpty() {
			return new ItemSelectInfo();
		}
		//---------------------------------------------------------------------
		#region DefaultInstance
		private static readonly ItemSelectInfo defaultInstance = new ItemSelectInfo();
		public static ItemSelectInfo DefaultInstance {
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
		public static ItemSelectInfo ParseFrom(byte[] data) {
			var ret = CreateInstance();
			ret.MergeFrom(data);
			return ret;
		}
		public static ItemSelectInfo ParseFrom(System.IO.Stream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		public static ItemSelectInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		#endregion
		public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
			uint tag = 0;
			while (input.ReadTag(ref tag)) {
				switch (tag) {
				case 0: {
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				}
				default: {
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				}/// case 0,default
				// Tags 10 and 26 are fields 1 and 3, length-delimited, holding embedded
				// UnicodeString messages; tags 16 and 32 are fields 2 and 4 as varints.
				case 10: {
					// Reads into the object already held in Name rather than creating a new one,
					// so it depends on the field initializer. A second field 1 in the input merges
					// into that same object.
					input.ReadMessage(Name);
					break;
				}// case 10
				case 16: {
					input.ReadInt32(ref ItemId);
					break;
				}// case 16
				case 26: {
					input.ReadMessage(Description);
					break;
				}// case 26
				case 32: {
					input.ReadBool(ref IsEquipment);
					break;
				}// case 32
				}// switch
			}// while
		}// MergeFrom
		//---------------------------------------------------------------------
		public global::Msg.UnicodeString Name = new global::Msg.UnicodeString ();
		public int ItemId = 0;
		public global::Msg.UnicodeString Description = new global::Msg.UnicodeString ();
		public bool IsEquipment = false;
		//---------------------------------------------------------------------
		#region WriteTo
		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
			// This is only a null check, so an empty UnicodeString is still written as field 1
			// with its tag and length prefix, unlike the zero and false tests used for the
			// scalars.
			if(Name != null) {
				output.WriteMessage(1, Name);
			}
			if(ItemId != 0) {
				output.WriteInt32(2, ItemId);
			}
			if(Description != null) {
				output.WriteMessage(3, Description);
			}
			if(IsEquipment != false) {
				output.WriteBool(4, IsEquipment);
			}
		}
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if(Name != null) {
				// Adds the tag, the length prefix and the nested message's own size; the non-null
				// test must match WriteTo.
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Name);
			}
			if(ItemId != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, ItemId);
			}
			if(Description != null) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, Description);
			}
			if(IsEquipment != false) {
				// A true flag costs 2 bytes here: a one-byte tag for field 4 plus a one-byte
				// value.
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(4, IsEquipment);
			}
			return size;
		}
		#endregion // WriteTo
	}//ItemSelectInfo
	#endregion //ItemSelectInfo
}
