/*
 * Message with a Mode and an int KousokuId, encoded as protocol buffer fields 1 and 2. ParseFrom
 * creates a fresh instance, and MergeFrom assigns each field as its tag arrives. WriteTo and
 * CalcSerializedSize write and measure a field only when it is nonzero. Besides the Mode checks
 * IsActive and IsMain, IsTop and IsLast compare KousokuId with -1 and 15, the values of Page's
 * ERuleTop and ERuleLast, so that numbering and these properties must change together.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace Msg
{
    public sealed class TechouRule : pb::Message, IInputProto, IStateMachineProto 
	{
		#region Constructors

        /// <summary>
        /// With no constructor, a new instance has Mode EStatusNone and KousokuId 0. That is
        /// ERule001's value, not ERuleTop, so reaching IsTop requires setting -1 explicitly.
        /// </summary>
        private static readonly TechouRule defaultInstance = new TechouRule();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouRule CreateInstance()
        {
            var m = new TechouRule();
            m.Finish();

            return m;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouRule CreateEmpty()
        {
            return new TechouRule();
        }

        #endregion Constructors

        #region Public Properties

        public static TechouRule DefaultInstance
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

		public static TechouRule ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static TechouRule ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static TechouRule ParseFrom(pb::CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		/// <summary>
		/// Tag 8 is field 1 and tag 16 is field 2, both varints. Tag 0 throws, an end-group tag
		/// returns, and other tags are skipped without being kept.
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
					case 16:
					{
						input.ReadInt32(ref KousokuId);

						break;
					}
				}
			}
		}

		#endregion MergeFrom

		#region Serialize

		/// <summary>
		/// KousokuId 0 (ERule001) is omitted and reads back as 0, while -1 for the cover is nonzero
		/// and is always written.
		/// </summary>
		public override void WriteTo(pb::CodedOutputStream output)
		{
			if (Mode != Types.Mode.EStatusNone)
			{
				output.WriteEnum(1, (int) Mode, Mode);
			}

			if (KousokuId != 0)
			{
				output.WriteInt32(2, KousokuId);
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
		/// Same two checks as WriteTo, in the same order.
		/// </summary>
		private int CalcSerializedSize()
		{
			int size_ = 0;

			if (Mode != Types.Mode.EStatusNone)
			{
				size_ += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}

			if (KousokuId != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(2, KousokuId);
			}

			return size_;
		}

		#endregion Serialize

		#region Message Methods

		/// <summary>
		/// True from EStatusInitialize (1) through EStatusEnd (11), which includes the closing and
		/// opening states 6 to 9.
		/// </summary>
		public bool IsActive
		{
			get { return Mode >= Types.Mode.EStatusInitialize; }
		}

		public bool IsMain
		{
			get { return Mode == Types.Mode.EStatusMain; }
		}

		/// <summary>
		/// -1 is ERuleTop, the value below the first rule page at 0.
		/// </summary>
		public bool IsTop
		{
			get { return KousokuId == -1; }
		}

		/// <summary>
		/// 15 is ERuleLast; with ERule001 at 0, values 0 to 14 are the fifteen rule pages and
		/// IsLast is true only on the page after them.
		/// </summary>
		public bool IsLast
		{
			get { return KousokuId == 15; }
		}

		#endregion Message Methods

		#endregion Methods

		#region Fields

#pragma warning disable 1591
		// Defines
        public static class Types
        {
            public enum Mode
            {
                EStatusNone            = 0, // なし
                EStatusInitialize      = 1, // 初期化
                EStatusWaitFlashLoad   = 2, // ロード完了待ち
                EStatusStart           = 3, // 開始
                EStatusStartWait       = 4, // 開始待ち
                EStatusMain            = 5, // 制御
                EStatusChangeOutStart  = 6, // 閉じる開始
                EStatusChangeOutWait   = 7, // 閉じる待ち
                EStatusChangeInStart   = 8, // 開くの開始
                EStatusChangeInWait    = 9, // 開くの待ち
                EStatusEndStart        = 10, // 終了開始
                EStatusEnd             = 11  // 終了
            }

            public enum Page
            {
                /// <summary>
                /// Values run 0 to 15, with ERuleTop at -1 outside that run. IsTop and IsLast use
                /// the literals -1 and 15, so renumbering here means changing them as well.
                /// </summary>
                ERule001   = 0,  // 第一条
                ERule002   = 1,  // 第二条
                ERule003   = 2,  // 第三条
                ERule004   = 3,  // 第四条
                ERule005   = 4,  // 第五条
                ERule006   = 5,  // 第六条
                ERule007   = 6,  // 第七条
                ERule008   = 7,  // 第八条
                ERule009   = 8,  // 第九条
                ERule010   = 9,  // 第十条
                ERule011   = 10,  // 第十一条
                ERule012   = 11,  // 第十二条
                ERule013   = 12,  // 第十三条
                ERule014   = 13,  // 第十四条
                ERule015   = 14,  // 第十五条
                ERuleLast  = 15,  // 付記
                ERuleTop   = -1,  // 表紙
            }
        }

        public TechouRule.Types.Mode Mode;

        public int KousokuId;

#pragma warning restore 1591

		#endregion Fields
	}
}

#endregion
