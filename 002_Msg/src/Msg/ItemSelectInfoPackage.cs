/*
 * Wraps a list of ItemSelectInfo entries as the only field of a protocol buffer message. MergeFrom
 * reads each field 1 record as one element, builds it through ItemSelectInfo.CreateInstance and
 * appends it. WriteTo writes the list as repeated field 1, and CalcSerializedSize sums the framed
 * size of each element, which in turn includes each element's nested UnicodeString messages.
 */
namespace Msg {
	#region ItemSelectInfoPackage
	public sealed class ItemSelectInfoPackage : Google.ProtocolBuffers.Message {
		public ItemSelectInfoPackage() { }
		public static ItemSelectInfoPackage CreateInstance() {
			var ret = new ItemSelectInfoPackage();
			ret.Finish();
			return ret;
		}
		//---------------------------------------------------------------------
		public static ItemSelectInfoPackage CreateEmpty() {
			return new ItemSelectInfoPackage();
		}
		//---------------------------------------------------------------------
		#region DefaultInstance
		private static readonly ItemSelectInfoPackage defaultInstance = new ItemSelectInfoPackage();
		public static ItemSelectInfoPackage DefaultInstance {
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
		public static ItemSelectInfoPackage ParseFrom(byte[] data) {
			var ret = CreateInstance();
			ret.MergeFrom(data);
			return ret;
		}
		public static ItemSelectInfoPackage ParseFrom(System.IO.Stream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		public static ItemSelectInfoPackage ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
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
				// Tag 10 is field 1, length-delimited; each occurrence holds one ItemSelectInfo.
				case 10: {
					// The list is recreated only if it was set to null. Elements are appended, so
					// merging into an instance that already holds entries keeps them and adds the
					// new ones after them.
					if(ItemSelectInfo == null) {
						ItemSelectInfo = new System.Collections.Generic.List<global::Msg.ItemSelectInfo> ();	
					}
					input.ReadMessageArray(tag, ItemSelectInfo, global::Msg.ItemSelectInfo.CreateInstance);
					break;
				}// case 10
				}// switch
			}// while
		}// MergeFrom
		//---------------------------------------------------------------------
		public System.Collections.Generic.List<global::Msg.ItemSelectInfo> ItemSelectInfo = new System.Collections.Generic.List<global::Msg.ItemSelectInfo> ();
		//---------------------------------------------------------------------
		#region WriteTo
		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
			// An empty or null list writes no bytes, and parsing that output gives an empty list.
			if(ItemSelectInfo != null) {
				output.WriteMessageArray(1, ItemSelectInfo);
			}
		}
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if(ItemSelectInfo != null) {
				foreach(var i in ItemSelectInfo) {
					// Every element is at least its tag plus a length prefix, since its Name and
					// Description are written whenever they are non-null; an empty list adds 0.
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, i);
				}
			}
			return size;
		}
		#endregion // WriteTo
	}//ItemSelectInfoPackage
	#endregion //ItemSelectInfoPackage
}
