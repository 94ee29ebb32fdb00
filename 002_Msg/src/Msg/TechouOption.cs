/*
 * Message holding a Mode, a FlashAnim, a list of FlashAnim items, KisekaeColor, SelectCursor and a
 * list of UnicodeString contents, as protocol buffer fields 1 to 6. ParseFrom starts from a fresh
 * instance, and MergeFrom fills the fields by tag, reading both repeated fields through
 * ReadMessageArray. WriteTo and CalcSerializedSize apply the same checks in the same order.
 * IsActive and IsMain are derived from Mode alone.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace Msg
{
    public sealed class TechouOption : pb::Message, IInputProto, IStateMachineProto 
	{
		#region Constructors

        /// <summary>
        /// All three reference fields start non-null, so MergeFrom has targets for tags 18, 26 and
        /// 50, and a fresh instance always writes field 2.
        /// </summary>
        public TechouOption()
        {
            FlashAnim = new FlashAnim();
            ItemFlashAnim = new scg::List<FlashAnim>();
            Contents = new scg::List<UnicodeString>();
        }

        /// <summary>
        /// Shared by every caller of DefaultInstance, including its lists.
        /// </summary>
        private static readonly TechouOption defaultInstance = new TechouOption();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouOption CreateInstance()
        {
            var m = new TechouOption();
            m.Finish();

            return m;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouOption CreateEmpty()
        {
            return new TechouOption();
        }

        #endregion Constructors

        #region Public Properties

        public static TechouOption DefaultInstance
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get { return defaultInstance; }
        } 

		#endregion Public Properties

		#region Methods

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		#region MergeFrom

		public static TechouOption ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static TechouOption ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static TechouOption ParseFrom(pb::CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		/// <summary>
		/// Tags 18, 26 and 50 are fields 2, 3 and 6 as length-delimited messages; 8, 32 and 40 are
		/// fields 1, 4 and 5 as varints.
		/// </summary>
		public override void MergeFrom(pb::CodedInputStream input)
		{
			uint tag = 0;
			while (input.ReadTag(ref tag)) 
			{
				switch (tag) 
				{
					case 0:
					{
						throw pb::InvalidProtocolBufferException.InvalidTag();
					}
					default:
					{
						if (pb::WireFormat.IsEndGroupTag(tag))
						{
							return;
						}

						input.SkipField();

						break;
					}
					case 8:
					{
						input.ReadEnum(ref Mode);

						break;
					}
					case 18:
					{
						input.ReadMessage(FlashAnim);

						break;
					}
					case 26:
					{
						// A null list is recreated before decoding so the repeated field 3 entries
						// have a target; Contents gets the same treatment under tag 50.
						if (ItemFlashAnim == null)
						{
							ItemFlashAnim = new scg::List<FlashAnim>();
						}

						input.ReadMessageArray(tag, ItemFlashAnim,  FlashAnim.CreateInstance);

						break;
					}
					case 32:
					{
						input.ReadInt32(ref KisekaeColor);

						break;
					}
					case 40:
					{
						input.ReadInt32(ref SelectCursor);

						break;
					}
					case 50:
					{
						if (Contents == null)
						{
							Contents = new scg::List<UnicodeString>();
						}

						input.ReadMessageArray(tag, Contents,  UnicodeString.CreateInstance);

						break;
					}
				}
			}
		}

		#endregion MergeFrom

		#region Serialize

		/// <summary>
		/// Both lists are written with WriteMessageArray whenever they are non-null, and the
		/// scalars only when they are nonzero.
		/// </summary>
		public override void WriteTo(pb::CodedOutputStream output)
		{
			if (Mode != Types.Mode.EStatusNone)
			{
				output.WriteEnum(1, (int) Mode, Mode);
			}

			if (FlashAnim != null)
			{
				output.WriteMessage(2, FlashAnim);
			}

			if (ItemFlashAnim != null)
			{
				output.WriteMessageArray(3, ItemFlashAnim);
			}

			if (KisekaeColor != 0)
			{
				output.WriteInt32(4, KisekaeColor);
			}

			if (SelectCursor != 0)
			{
				output.WriteInt32(5, SelectCursor);
			}

			if (Contents != null)
			{
				output.WriteMessageArray(6, Contents);
			}

		}

		public override int SerializedSize
		{
			get 
			{ 
				return CalcSerializedSize();
			}
		}

		/// <summary>
		/// Must match WriteTo check for check, or the reported size and the written bytes will
		/// differ.
		/// </summary>
		private int CalcSerializedSize()
		{
			int size_ = 0;

			if (Mode != Types.Mode.EStatusNone)
			{
				size_ += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}

			if (FlashAnim != null)
			{
				size_ += pb::CodedOutputStream.ComputeMessageSize(2, FlashAnim);
			}

			if (ItemFlashAnim != null)
			{
				// Adds one tagged, length-prefixed size per element; for example, two FlashAnim
				// items each add their own field-3 size.
				foreach (FlashAnim i in ItemFlashAnim)
				{
					size_ += pb::CodedOutputStream.ComputeMessageSize(3, i);
				}
			}

			if (KisekaeColor != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(4, KisekaeColor);
			}

			if (SelectCursor != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(5, SelectCursor);
			}

			if (Contents != null)
			{
				foreach (UnicodeString i in Contents)
				{
					size_ += pb::CodedOutputStream.ComputeMessageSize(6, i);
				}
			}

			return size_;
		}

		#endregion Serialize

		#region Message Methods

		/// <summary>
		/// True from EStatusInitialize (1) through EStatusEnd (8).
		/// </summary>
		public bool IsActive
		{
			get { return Mode >= Types.Mode.EStatusInitialize; }
		}

		/// <summary>
		/// EStatusMain is 6 in this class because of the extra EStatusWaitFlashCopy state at 3,
		/// while the other Techou messages shown use 5 for their main state. The raw number that
		/// WriteTo emits therefore means a different state here.
		/// </summary>
		public bool IsMain
		{
			get { return Mode == Types.Mode.EStatusMain; }
		}

		#endregion Message Methods

		#endregion Methods

		#region Fields

#pragma warning disable 1591
		// Defines
        public static class Types
        {
            /// <summary>
            /// ESelectMax is 13, one past ESelectInitialize (12), so it equals the number of
            /// entries before it.
            /// </summary>
            public enum CursorType
            {
                ESelectBgmVolume          = 0,
                ESelectSeVolume           = 1,
                ESelectVoiceVolume        = 2,
                ESelectSentenceDisplaySpeed = 3,
                ESelectTargetMoveSpeed    = 4,
                ESelectMoveShake          = 5,
                ESelectViewpointUpDown    = 6,
                ESelectViewpointLeftRight = 7,
                ESelectMoveOperateType    = 8,
                ESelectMapRotate          = 9,
                ESelectVibration          = 10,
                ESelectLangSelect         = 11,
                ESelectInitialize         = 12,
                ESelectMax                = 13,
            }

            public enum Mode
            {
                EStatusNone          = 0,
                EStatusInitialize    = 1,  // 初期化
                EStatusWaitFlashLoad = 2,  // ロード完了待ち
                EStatusWaitFlashCopy = 3,  // 画像コピー完了待ち
                EStatusStart         = 4,  // 開始
                EStatusStartWait     = 5,  // 開始待ち
                EStatusMain          = 6,  // 制御
                EStatusEndStart      = 7,  // 終了開始
                EStatusEnd           = 8   // 終了
            }
        }

		public TechouOption.Types.Mode Mode;

        public FlashAnim FlashAnim;

        public scg::List<FlashAnim> ItemFlashAnim; 

        public int KisekaeColor;

        /// <summary>
        /// SelectCursor is a plain int. A value of 0 is not written and reads back as 0, which is
        /// ESelectBgmVolume if the field holds a CursorType.
        /// </summary>
        public int SelectCursor;

        public scg::List<UnicodeString> Contents; 

#pragma warning restore 1591

		#endregion Fields
	}
}

#endregion
