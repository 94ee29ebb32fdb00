/*
 * Carries a list of SpriteInfo records plus one int field in protocol buffer wire format, and
 * passes a decoded message to the SpriteManager singleton. It declares the list's fields and
 * factories and those of the nested SpriteInfo type, whose encoding methods are in the other part
 * of the partial class. ParseFrom fills a fresh CreateInstance result through MergeFrom. WriteTo
 * and CalcSerializedSize use the same two field numbers, and Process hands the finished object to
 * ResvMessage.
 */
using Google.ProtocolBuffers;
using Msg;
using System.Collections.Generic;
using System.IO;

namespace Msg{
	public sealed partial class SpriteList : Google.ProtocolBuffers.Message, IMessageProcessor {
		/// <summary>
		/// This is one shared object with public, mutable fields, so changing it through
		/// DefaultInstance changes it for every caller.
		/// </summary>
		private static readonly SpriteList defaultInstance = new SpriteList();
		/// <summary>
		/// Runs Finish on the new object, which CreateEmpty does not. Finish is empty here, so the
		/// two give the same state.
		/// </summary>
		public static SpriteList CreateInstance(){
			SpriteList _o = new SpriteList();
			_o.Finish();
			return _o;
		}
		public static SpriteList CreateEmpty(){
			return new SpriteList();
		}
		public static SpriteList DefaultInstance {
			get { return defaultInstance; }
		}
		public int DummyData = 0;
		/// <summary>
		/// Initialised to an empty list, so writing or sizing a fresh message needs no null
		/// handling.
		/// </summary>
		public List<SpriteList.Types.SpriteInfo> Sprites = new List<SpriteList.Types.SpriteInfo>();
        public static partial class Types {
            public sealed partial class SpriteInfo : Google.ProtocolBuffers.Message {
                private static readonly SpriteList.Types.SpriteInfo defaultInstance = new SpriteList.Types.SpriteInfo();
				public static SpriteList.Types.SpriteInfo CreateInstance(){
					SpriteList.Types.SpriteInfo _o = new SpriteList.Types.SpriteInfo();
					_o.Finish();
					return _o;
				}
                public static SpriteList.Types.SpriteInfo CreateEmpty(){
					return new SpriteList.Types.SpriteInfo();
				}
                public static SpriteList.Types.SpriteInfo DefaultInstance {
                    get { return defaultInstance; }
                }
                /// <summary>
                /// Header, Shader and BinaryOffset start as objects so MergeFrom can fill them in
                /// place. As a result, WriteTo emits all three on every SpriteInfo unless they are
                /// set to null.
                /// </summary>
                public SortHeader Header = new SortHeader();
                public ulong Id = 0;
                public int Hash = 0;
                public string SrdPath = "";
                public string FilePath = "";
                public List<float> Pos = new List<float>();
                public List<float> Viewport = new List<float>();
                public List<int> Vcolor = new List<int>();
                public int ColorMul = 0;
                public int ColorAdd = 0;
                /// <summary>
                /// The zero enum value is the default, and it is left out of the output.
                /// </summary>
                public GameFlashStruct.Types.GameFlashParameterStatus Status = 0;
                public ShaderParam Shader = new ShaderParam();
                public bool IsBg = false;
                public bool IsPolygon = false;
                public bool IsBillbord = false;
                public bool BinaryEnabled = false;
                public bool BinaryUseMul = false;
                /// <summary>
                /// Float fields default to 0F, and WriteTo omits them until they hold a non-zero
                /// value.
                /// </summary>
                public float BinaryMulBlend = 0F;
                public string BinaryMulTexSrd = "";
                public string BinaryMulTexPath = "";
                public float BinaryNum0 = 0F;
                public float BinaryNum1 = 0F;
                public float BinaryPower = 0F;
                public DrsVector2 BinaryOffset = new DrsVector2();
                public int RenderTargetMode = 0;
                public int RenderTargetCameraNo = 0;
                public int CameraNo = 0;
                public bool DisableAutoScaling = false;
            }
        }
		public override void Init() {
		}
		public override void Finish() {
		}
		public static SpriteList ParseFrom(byte[] data)
		{
			SpriteList _o = CreateInstance();
			_o.MergeFrom(data);
			return _o;
		}
		public static SpriteList ParseFrom(System.IO.Stream input)
		{
			SpriteList _o = CreateInstance();
			_o.MergeFrom(input);
			return _o;
		}
		public static SpriteList ParseFrom(CodedInputStream input) {
			SpriteList _o = CreateInstance();
			_o.MergeFrom(input);
			return _o;
		}
		/// <summary>
		/// Tag 8 is field 1 as a varint. Tag 18 is field 2 length-delimited, and each occurrence
		/// appends one SpriteInfo from SpriteInfo.CreateInstance.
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
				// Recreates the list if the public field was set to null, so parsing never writes
				// into a missing list.
				case 18: {
					if(Sprites == null) {
						Sprites = new List<SpriteList.Types.SpriteInfo>();
					}
					input.ReadMessageArray<SpriteList.Types.SpriteInfo>(tag, Sprites, SpriteList.Types.SpriteInfo.CreateInstance);
					break;
				}
				}

			}
		}
		/// <summary>
		/// A zero DummyData is skipped, and each Sprites element becomes its own field 2 entry.
		/// </summary>
		public override void WriteTo(CodedOutputStream output) {
			if (DummyData != 0) {
				output.WriteInt32(1, DummyData);
			}

			if (Sprites != null) {
				output.WriteMessageArray<SpriteList.Types.SpriteInfo>(2, Sprites);
			}

		}
		public override int SerializedSize {
			get { return CalcSerializedSize(); }
		}
		/// <summary>
		/// DummyData = 5 adds a 1-byte tag plus a 1-byte varint, 2 in all. Each sprite adds a tag,
		/// a length varint and its own size, for example 1 + 1 + 30 = 32 for a 30-byte SpriteInfo.
		/// </summary>
		private int CalcSerializedSize() {
			int size = 0;
			if (DummyData != 0) {
				size += CodedOutputStream.ComputeInt32Size(1, DummyData);
			}
			if (Sprites != null) {
				foreach (SpriteList.Types.SpriteInfo element in Sprites) {
					size += CodedOutputStream.ComputeMessageSize(2, element);
				}
			}
			return size;
		}

		/// <summary>
		/// Passes this object itself to the SpriteManager singleton's ResvMessage.
		/// </summary>
		public void Process() {
			SerializedMonoSingleton<SpriteManager>.Instance.ResvMessage(this);
		}
	}
}
