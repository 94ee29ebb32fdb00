/*
 * Holds a list of Sprite3dInfo records plus one int field in protocol buffer wire format, and
 * passes a decoded message to the Sprite3dManager singleton. It also declares the fields and
 * factories of the nested Sprite3dInfo type, whose encoding methods are in the other part of the
 * partial class. ParseFrom returns a fresh CreateInstance result filled by MergeFrom. WriteTo and
 * CalcSerializedSize follow the same two field numbers, and Process hands the object on to
 * ResvMessage.
 */
using Google.ProtocolBuffers;
using Msg;
using System.Collections.Generic;
using System.IO;

namespace Msg{
	public sealed partial class Sprite3dList : Google.ProtocolBuffers.Message, IMessageProcessor {
		/// <summary>
		/// This is a single shared object with public, mutable fields, so any change made through
		/// DefaultInstance is seen by every other caller.
		/// </summary>
		private static readonly Sprite3dList defaultInstance = new Sprite3dList();
		/// <summary>
		/// Unlike CreateEmpty, this runs Finish on the new object. Finish is empty here, so both
		/// give the same state, and CreateInstance is the factory the parsers use.
		/// </summary>
		public static Sprite3dList CreateInstance(){
			Sprite3dList _o = new Sprite3dList();
			_o.Finish();
			return _o;
		}
		public static Sprite3dList CreateEmpty(){
			return new Sprite3dList();
		}
		public static Sprite3dList DefaultInstance {
			get { return defaultInstance; }
		}
		public int DummyData = 0;
		/// <summary>
		/// Starts empty rather than null, so WriteTo and CalcSerializedSize can iterate it with no
		/// setup.
		/// </summary>
		public List<Sprite3dList.Types.Sprite3dInfo> Sprite3ds = new List<Sprite3dList.Types.Sprite3dInfo>();
        public static partial class Types {
            public sealed partial class Sprite3dInfo : Google.ProtocolBuffers.Message {
                /// <summary>
                /// The nested type's default object is shared the same way, so its public fields
                /// must not be changed either.
                /// </summary>
                private static readonly Sprite3dList.Types.Sprite3dInfo defaultInstance = new Sprite3dList.Types.Sprite3dInfo();
				public static Sprite3dList.Types.Sprite3dInfo CreateInstance(){
					Sprite3dList.Types.Sprite3dInfo _o = new Sprite3dList.Types.Sprite3dInfo();
					_o.Finish();
					return _o;
				}
                public static Sprite3dList.Types.Sprite3dInfo CreateEmpty(){
					return new Sprite3dList.Types.Sprite3dInfo();
				}
                public static Sprite3dList.Types.Sprite3dInfo DefaultInstance {
                    get { return defaultInstance; }
                }
                /// <summary>
                /// Nested messages start as objects, so MergeFrom can read into them in place.
                /// While they stay non-null, WriteTo always emits them, even when their contents
                /// are all defaults.
                /// </summary>
                public SortHeader Header = new SortHeader();
                public string SrdPath = "";
                public string FilePath = "";
                /// <summary>
                /// Zero is the enum default, and WriteTo emits Status only when its numeric value
                /// is not zero.
                /// </summary>
                public GameFlashStruct.Types.GameFlashParameterStatus Status = 0;
                public List<float> Pos = new List<float>();
                public List<int> Vcolor = new List<int>();
                public int ColorMul = 0;
                public int ColorAdd = 0;
                public ShaderParam Shader = new ShaderParam();
                public bool IsPolygon = false;
                public bool Is_3dView = false;
                public bool IsBillbord = false;
                public bool Is_3dVertex = false;
                public List<DrsMatrix4> Matrix_3d = new List<DrsMatrix4>();
                public List<float> FloatData = new List<float>();
                public ulong Id = 0;
                public uint VertexHash = 0;
            }
        }
		public override void Init() {
		}
		public override void Finish() {
		}
		public static Sprite3dList ParseFrom(byte[] data)
		{
			Sprite3dList _o = CreateInstance();
			_o.MergeFrom(data);
			return _o;
		}
		public static Sprite3dList ParseFrom(System.IO.Stream input)
		{
			Sprite3dList _o = CreateInstance();
			_o.MergeFrom(input);
			return _o;
		}
		public static Sprite3dList ParseFrom(CodedInputStream input) {
			Sprite3dList _o = CreateInstance();
			_o.MergeFrom(input);
			return _o;
		}
		/// <summary>
		/// Tag 8 is field 1 as a varint and 18 is field 2 as length-delimited data. Each field 2
		/// occurrence appends one Sprite3dInfo built by Sprite3dInfo.CreateInstance.
		/// </summary>
		public override void MergeFrom(CodedInputStream input) {
			uint tag = 0;
			while (input.ReadTag(ref tag)) {
				switch (tag) {
				case 0: {
					throw InvalidProtocolBufferException.InvalidTag();
				}
				default: {
					if (WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				}
				case 8: {
					input.ReadInt32(ref DummyData);
					break;
				}
				case 18: {
					if(Sprite3ds == null) {
						Sprite3ds = new List<Sprite3dList.Types.Sprite3dInfo>();
					}
					input.ReadMessageArray<Sprite3dList.Types.Sprite3dInfo>(tag, Sprite3ds, Sprite3dList.Types.Sprite3dInfo.CreateInstance);
					break;
				}
				}

			}
		}
		/// <summary>
		/// DummyData is left out when zero, and Sprite3ds is written as one field 2 entry per
		/// element.
		/// </summary>
		public override void WriteTo(CodedOutputStream output) {
			if (DummyData != 0) {
				output.WriteInt32(1, DummyData);
			}

			if (Sprite3ds != null) {
				output.WriteMessageArray<Sprite3dList.Types.Sprite3dInfo>(2, Sprite3ds);
			}

		}

		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		/// <summary>
		/// Each list element adds its tag, a length varint and its own size, for example 1 + 1 + 40
		/// = 42 for a 40-byte record. A zero DummyData with an empty list gives 0.
		/// </summary>
		private int CalcSerializedSize() {
			int size = 0;
			if (DummyData != 0) {
				size += CodedOutputStream.ComputeInt32Size(1, DummyData);
			}
			if (Sprite3ds != null) {
				foreach (Sprite3dList.Types.Sprite3dInfo element in Sprite3ds) {
					size += CodedOutputStream.ComputeMessageSize(2, element);
				}
			}
			return size;
		}
		/// <summary>
		/// Passes this object itself, not a copy, to the Sprite3dManager singleton's ResvMessage.
		/// </summary>
		public void Process() {
			SerializedMonoSingleton<Sprite3dManager>.Instance.ResvMessage(this);
		}
	}
}
