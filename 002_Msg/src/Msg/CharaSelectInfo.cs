/*
 * Describes a character entry as a protocol buffer message with a name, four integers and a
 * repeated list of embedded CardInfo messages. Parsing goes from ParseFrom to CreateInstance to
 * MergeFrom, which sets the scalars and appends each CardInfo element, built through
 * CardInfo.CreateInstance, to the list. Writing goes through WriteTo. SerializedSize recomputes
 * the byte count on each read through CalcSerializedSize, which must match WriteTo field for
 * field, including the per-element loop over the list.
 */
namespace Msg {
	#region CharaSelectInfo
	public sealed class CharaSelectInfo : Google.ProtocolBuffers.Message {
		public CharaSelectInfo() { }
		public static CharaSelectInfo CreateInstance() {
			var ret = new CharaSelectInfo();
			ret.Finish();
			return ret;
		}
		//---------------------------------------------------------------------
		public static CharaSelectInfo CreateEmpty() {
			return new CharaSelectInfo();
		}
		//---------------------------------------------------------------------
		#region DefaultInstance
		private static readonly CharaSelectInfo defaultInstance = new CharaSelectInfo();
		public static CharaSelectInfo DefaultInstance {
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
		public static CharaSelectInfo ParseFrom(byte[] data) {
			var ret = CreateInstance();
			ret.MergeFrom(data);
			return ret;
		}
		public static CharaSelectInfo ParseFrom(System.IO.Stream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		public static CharaSelectInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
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
				// Tags 10 and 50 use wire type 2, length-delimited: 10 is field 1, the string, and
				// 50 is field 6, one embedded CardInfo. Tags 16 to 40 are fields 2 to 5 as
				// varints.
				case 10: {
					input.ReadString(ref Name);
					break;
				}// case 10
				case 16: {
					input.ReadInt32(ref Id);
					break;
				}// case 16
				case 24: {
					input.ReadInt32(ref Index);
					break;
				}// case 24
				case 32: {
					input.ReadInt32(ref Inclination);
					break;
				}// case 32
				case 40: {
					input.ReadInt32(ref ValidCardCount);
					break;
				}// case 40
				case 50: {
					// The list is recreated only if a caller has set it to null. MergeFrom appends
					// and never clears, so merging two inputs that hold two cards each leaves four
					// entries.
					if(CardInfo == null) {
						CardInfo = new System.Collections.Generic.List<global::Msg.CardInfo> ();	
					}
					// Each field 6 record holds one element; its bytes are parsed into a fresh
					// CardInfo from CreateInstance, which is then added to the list.
					input.ReadMessageArray(tag, CardInfo, global::Msg.CardInfo.CreateInstance);
					break;
				}// case 50
				}// switch
			}// while
		}// MergeFrom
		//---------------------------------------------------------------------
		public string Name = "";
		public int Id = 0;
		public int Index = 0;
		public int Inclination = 0;
		public int ValidCardCount = 0;
		public System.Collections.Generic.List<global::Msg.CardInfo> CardInfo = new System.Collections.Generic.List<global::Msg.CardInfo> ();
		//---------------------------------------------------------------------
		#region WriteTo
		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
			// An empty Name writes nothing, and after parsing it reads back as the initial "".
			if(Name != "") {
				output.WriteString(1, Name);
			}
			if(Id != 0) {
				output.WriteInt32(2, Id);
			}
			if(Index != 0) {
				output.WriteInt32(3, Index);
			}
			if(Inclination != 0) {
				output.WriteInt32(4, Inclination);
			}
			if(ValidCardCount != 0) {
				output.WriteInt32(5, ValidCardCount);
			}
			// Each list element is written as its own field 6 record, so an empty list adds no
			// bytes.
			if(CardInfo != null) {
				output.WriteMessageArray(6, CardInfo);
			}
		}
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if(Name != "") {
				// The size is the tag byte, a varint length and the UTF-8 bytes, so "abc" gives 1
				// + 1 + 3 = 5.
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, Name);
			}
			if(Id != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Id);
			}
			if(Index != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, Index);
			}
			if(Inclination != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Inclination);
			}
			if(ValidCardCount != 0) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, ValidCardCount);
			}
			if(CardInfo != null) {
				foreach(var i in CardInfo) {
					// Each element adds its tag, its length prefix and its own size: a CardInfo
					// holding only Rarity 5 is 2 bytes inside, so 1 + 1 + 2 = 4 here, and three
					// such cards add 12.
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, i);
				}
			}
			return size;
		}
		#endregion // WriteTo
	}//CharaSelectInfo
	#endregion //CharaSelectInfo
}
