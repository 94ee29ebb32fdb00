/*
 * Message with a Mode and a KisekaeColor int as protocol buffer fields 1 and 2. ParseFrom builds a
 * fresh instance, and MergeFrom sets the fields from their tags. WriteTo and CalcSerializedSize
 * leave either field out while it is zero. Its Mode has 21 states, numbered 0 to 20. IsActive and
 * IsMain are keyed to EStatusLoadStart and EStatusKeyWait, not to Initialize and Main names as in
 * the other Techou messages.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace Msg
{
    public sealed class TechouSystem : pb::Message, IInputProto, IStateMachineProto 
	{
		#region Constructors

        /// <summary>
        /// With no constructor, a new instance starts at EStatusNon with KisekaeColor 0, and so
        /// serializes to zero bytes.
        /// </summary>
        private static readonly TechouSystem defaultInstance = new TechouSystem();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouSystem CreateInstance()
        {
            var m = new TechouSystem();
            m.Finish();

            return m;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouSystem CreateEmpty()
        {
            return new TechouSystem();
        }

        #endregion Constructors

        #region Public Properties

        public static TechouSystem DefaultInstance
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

		public static TechouSystem ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static TechouSystem ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static TechouSystem ParseFrom(pb::CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		/// <summary>
		/// Tags 8 and 16 are fields 1 and 2, both varints. Tag 0 throws, an end-group tag returns,
		/// and other tags are skipped without being kept.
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
						input.ReadInt32(ref KisekaeColor);

						break;
					}
				}
			}
		}

		#endregion MergeFrom

		#region Serialize

		public override void WriteTo(pb::CodedOutputStream output)
		{
			// EStatusNon (0) is the default checked here, so Mode is written only from
			// EStatusLoadStart (1) upward.
			if (Mode != Types.Mode.EStatusNon)
			{
				output.WriteEnum(1, (int) Mode, Mode);
			}

			if (KisekaeColor != 0)
			{
				output.WriteInt32(2, KisekaeColor);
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
		/// Same two checks as WriteTo. For example, Mode EStatusKeyWait (6) with KisekaeColor 0
		/// comes to two bytes: one tag byte and one varint byte.
		/// </summary>
		private int CalcSerializedSize()
		{
			int size_ = 0;

			if (Mode != Types.Mode.EStatusNon)
			{
				size_ += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}

			if (KisekaeColor != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(2, KisekaeColor);
			}

			return size_;
		}

		#endregion Serialize

		#region Message Methods

		/// <summary>
		/// True for every state from EStatusLoadStart (1) to EStatusEnd (20), the save, load,
		/// backlog and return-to-menu states included; only EStatusNon gives false.
		/// </summary>
		public bool IsActive
		{
			get { return Mode >= Types.Mode.EStatusLoadStart; }
		}

		public bool IsMain
		{
			// Keyed to EStatusKeyWait (6), the state commented as waiting for key input.
			get { return Mode == Types.Mode.EStatusKeyWait; }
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
                /// <summary>
                /// IsActive's &gt;= test relies on EStatusNon staying the lowest value.
                /// </summary>
                EStatusNon                   = 0,
                EStatusLoadStart             = 1,   // 読込開始
                EStatusLoadChk               = 2,   // 読込チェック
                EStatusReady                 = 3,   // 準備の終り
                EStatusWaitLoad              = 4,   // システム読込完了チェック
                EStatusStartWait             = 5,   // 開始待ち
                EStatusKeyWait               = 6,   // キー入力待ち
                EStatusSavedataSaveStart     = 7,   // セーブデータセーブ開始
                EStatusSavedataSaveWait      = 8,   // セーブデータセーブ待ち
                EStatusSavedataLoadStart     = 9,   // セーブデータロード開始
                EStatusSavedataLoadWait      = 10,  // セーブデータロード待ち
                EStatusBacklogStart          = 11,  // バックログ起動開始
                EStatusBacklogWait           = 12,  // バックログ起動待ち
                EStatusKisekaeStart          = 13,  // きせかえ画面起動開始
                EStatusOptionStart           = 14,  // オプション画面起動開始
                EStatusReturnMainmenuStart   = 15,  // メインメニューに戻る開始
                EStatusReturnMainmenuWait    = 16,  // メインメニューに戻る待ち
                EStatusResumeSystem          = 17,  // システム再起動する
                EStatusReturnMainmenu        = 18,  // メインメニューに戻る
                EStatusEndStart              = 19,  // 終了開始
                EStatusEnd                   = 20  // 終了
            }
        }

        public TechouSystem.Types.Mode Mode;

        public int KisekaeColor;

		#pragma warning restore 1591

		#endregion Fields
	}
}

#endregion
