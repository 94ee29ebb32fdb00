/*
 * Wraps a list of CurrentItemSelectInfo entries as the only field of a protocol buffer message.
 * MergeFrom reads each field 1 record as one element, builds it through
 * CurrentItemSelectInfo.CreateInstance and appends it. WriteTo writes the whole list as repeated
 * field 1, and CalcSerializedSize sums the framed size of each element. The list starts out empty,
 * so an input with no field 1 parses to an empty list.
 */
namespace Msg {
	#region CurrentItemSelectInfoPackage
	public sealed class CurrentItemSelectInfoPackage : Google.ProtocolBuffers.Message {
		public CurrentItemSelectInfoPackage() { }
		public static CurrentItemSelectInfoPackage CreateInstance() {
			var ret = new CurrentItemSelectInfoPackage();
			ret.Finish();
			return ret;
		}
		//---------------------------------------------------------------------
		public static CurrentItemSelectInfoPackage CreateEmpty() {
			return new CurrentItemSelectInfoPackage();
		}
		//---------------------------------------------------------------------
		#region DefaultInstance
		private static readonly CurrentItemSelectInfoPackage defaultInstance = new CurrentItemSelectInfoPackage();
		public static CurrentItemSelectInfoPackage DefaultInstance {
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
		public static CurrentItemSelectInfoPackage ParseFrom(byte[] data) {
			var ret = CreateInstance();
			ret.MergeFrom(data);
			return ret;
		}
		public static CurrentItemSelectInfoPackage ParseFrom(System.IO.Stream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		public static CurrentItemSelectInfoPackage ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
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
				// Tag 10 is field 1 with wire type 2, length-delimited; each occurrence carries
				// one element.
				case 10: {
					// The list is recreated only after a caller has set it to null. Entries are
					// appended, never replaced, so calling MergeFrom again on a filled instance
					// adds to the existing entries.
					if(CurrentItemSelectInfo == null) {
						CurrentItemSelectInfo = new System.Collections.Generic.List<global::Msg.CurrentItemSelectInfo> ();	
					}
					input.ReadMessageArray(tag, CurrentItemSelectInfo, global::Msg.CurrentItemSelectInfo.CreateInstance);
					break;
				}// case 10
				}// switch
			}// while
		}// MergeFrom
		//---------------------------------------------------------------------
		public System.Collections.Generic.List<global::Msg.CurrentItemSelectInfo> CurrentItemSelectInfo = new System.Collections.Generic.List<global::Msg.CurrentItemSelectInfo> ();
		//---------------------------------------------------------------------
		#region WriteTo
		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
			// A null or empty list writes no bytes, and parsing that output gives back an empty
			// list from the field initializer.
			if(CurrentItemSelectInfo != null) {
				output.WriteMessageArray(1, CurrentItemSelectInfo);
			}
		}
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if(CurrentItemSelectInfo != null) {
				foreach(var i in CurrentItemSelectInfo) {
					// Each element adds tag, length prefix and body: an element holding only
					// ItemId 7 is 2 bytes inside, so 1 + 1 + 2 = 4, and three of them add 12.
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, i);
				}
			}
			return size;
		}
		#endregion // WriteTo
	}//CurrentItemSelectInfoPackage
	#endregion //CurrentItemSelectInfoPackage
}
