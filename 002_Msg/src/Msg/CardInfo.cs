/*
 * Holds two scalar fields and converts them to and from the protocol buffer wire format. ParseFrom
 * builds an instance through CreateInstance and hands the input to MergeFrom, which walks the tags
 * and fills Rarity and IsMark. WriteTo and CalcSerializedSize go through the same fields in the
 * same order, and both skip values equal to their defaults. The two must stay in step: a field
 * written by WriteTo but not counted by CalcSerializedSize leaves SerializedSize too small.
 */
namespace Msg {
	#region CardInfo
	public sealed class CardInfo : Google.ProtocolBuffers.Message {
		public CardInfo() { }
		/// <summary>
		/// Finish has an empty body, so this returns the same state as CreateEmpty; every ParseFrom
		/// overload starts from this one.
		/// </summary>
		public static CardInfo CreateInstance() {
			var ret = new CardInfo();
			ret.Finish();
			return ret;
		}
		//---------------------------------------------------------------------
		public static CardInfo CreateEmpty() {
			return new CardInfo();
		}
		//---------------------------------------------------------------------
		#region DefaultInstance
		private static readonly CardInfo defaultInstance = new CardInfo();
		/// <summary>
		/// One object shared by all readers, made when the type loads; its public fields are
		/// writable, so a change made through it shows up for every caller of DefaultInstance.
		/// </summary>
		public static CardInfo DefaultInstance {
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
		public static CardInfo ParseFrom(byte[] data) {
			var ret = CreateInstance();
			ret.MergeFrom(data);
			return ret;
		}
		public static CardInfo ParseFrom(System.IO.Stream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		public static CardInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
			var ret = CreateInstance();
			ret.MergeFrom(input);
			return ret;
		}
		#endregion
		public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
			uint tag = 0;
			// A tag is the field number shifted left three bits, joined with the wire type: 8 is
			// field 1 and 16 is field 2, both varints. Unlisted tags fall to default and are
			// skipped, not rejected.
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
				case 8: {
					// Each read assigns into the field, so if field 1 appears twice the later
					// value wins.
					input.ReadInt32(ref Rarity);
					break;
				}// case 8
				case 16: {
					input.ReadBool(ref IsMark);
					break;
				}// case 16
				}// switch
			}// while
		}// MergeFrom
		//---------------------------------------------------------------------
		public int Rarity = 0;
		public bool IsMark = false;
		//---------------------------------------------------------------------
		#region WriteTo
		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
			// A zero Rarity writes nothing and parses back as 0; a false IsMark is treated the
			// same way.
			if(Rarity != 0) {
				output.WriteInt32(1, Rarity);
			}
			if(IsMark != false) {
				output.WriteBool(2, IsMark);
			}
		}
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		private int CalcSerializedSize() {
			int size = 0;
			if(Rarity != 0) {
				// Rarity 5 costs one tag byte plus one value byte, 2 in all; 300 costs 3; a
				// negative value is sign-extended to ten varint bytes, 11 in all.
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Rarity);
			}
			if(IsMark != false) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, IsMark);
			}
			return size;
		}
		#endregion // WriteTo
	}//CardInfo
	#endregion //CardInfo
}
