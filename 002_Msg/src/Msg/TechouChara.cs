/*
 * Message with a Mode state value and three scalar settings, CharaKizunaMax, SkillJumpEnabled and
 * KisekaeColor, encoded as protocol buffer fields 1 to 4. ParseFrom creates a fresh instance, and
 * MergeFrom fills the public fields from the tags it meets. WriteTo and CalcSerializedSize emit
 * and measure the same fields, and each one is skipped while it holds its zero default. IsActive
 * and IsMain read Mode, so callers can test the phase without comparing enum values themselves.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace Msg
{
    public sealed class TechouChara : pb::Message, IInputProto, IStateMachineProto 
	{
		#region Constructors

        /// <summary>
        /// With no explicit constructor, a new instance starts with Mode EStatusNone, both ints at
        /// 0 and the flag false. These are exactly the values WriteTo omits, so an untouched
        /// instance serializes to zero bytes.
        /// </summary>
        private static readonly TechouChara defaultInstance = new TechouChara();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouChara CreateInstance()
        {
            var m = new TechouChara();
            m.Finish();

            return m;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouChara CreateEmpty()
        {
            return new TechouChara();
        }

        #endregion Constructors

        #region Public Properties

        public static TechouChara DefaultInstance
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

		public static TechouChara ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static TechouChara ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static TechouChara ParseFrom(pb::CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		/// <summary>
		/// Tags 8, 16, 24 and 32 are fields 1 to 4, all varint-encoded as (field &lt;&lt; 3) | 0.
		/// Tag 0 throws, an end-group tag returns, and any other tag is skipped without being kept.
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
						input.ReadInt32(ref CharaKizunaMax);

						break;
					}
					case 24:
					{
						input.ReadBool(ref SkillJumpEnabled);

						break;
					}
					case 32:
					{
						input.ReadInt32(ref KisekaeColor);

						break;
					}
				}
			}
		}

		#endregion MergeFrom

		#region Serialize

		/// <summary>
		/// A field equal to 0 or false is left out, and decoding then gives back the same default;
		/// for example, KisekaeColor 0 writes nothing and reads back as 0.
		/// </summary>
		public override void WriteTo(pb::CodedOutputStream output)
		{
			if (Mode != Types.Mode.EStatusNone)
			{
				output.WriteEnum(1, (int) Mode, Mode);
			}

			if (CharaKizunaMax != 0)
			{
				output.WriteInt32(2, CharaKizunaMax);
			}

			if (SkillJumpEnabled != false)
			{
				output.WriteBool(3, SkillJumpEnabled);
			}

			if (KisekaeColor != 0)
			{
				output.WriteInt32(4, KisekaeColor);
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
		/// Must keep the same conditions as WriteTo, or the reported size will not match the bytes
		/// written.
		/// </summary>
		private int CalcSerializedSize()
		{
			int size_ = 0;

			if (Mode != Types.Mode.EStatusNone)
			{
				size_ += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}

			if (CharaKizunaMax != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(2, CharaKizunaMax);
			}

			if (SkillJumpEnabled != false)
			{
				size_ += pb::CodedOutputStream.ComputeBoolSize(3, SkillJumpEnabled);
			}

			if (KisekaeColor != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(4, KisekaeColor);
			}

			return size_;
		}

		#endregion Serialize

		#region Message Methods

		/// <summary>
		/// True for every Mode from EStatusInitialize (1) up to EStatusEnd (7), the ending states
		/// included; only EStatusNone (0) gives false.
		/// </summary>
		public bool IsActive
		{
			get { return Mode >= Types.Mode.EStatusInitialize; }
		}

		/// <summary>
		/// True only in EStatusMain, which is 5 in this class.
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
            public enum Mode
            {
                /// <summary>
                /// IsActive compares by order, so EStatusNone must stay the lowest value and every
                /// active state must sit above it.
                /// </summary>
                EStatusNone          = 0,
                EStatusInitialize    = 1,   // 初期化
                EStatusWaitFlashLoad = 2,   // ロード完了待ち
                EStatusStart         = 3,   // 開始
                EStatusStartWait     = 4,   // 開始待ち
                EStatusMain          = 5,   // 制御
                EStatusEndStart      = 6,   // 終了開始
                EStatusEnd           = 7    // 終了
            }
        }

        public TechouChara.Types.Mode Mode;

        public int CharaKizunaMax;

        public bool SkillJumpEnabled;

        public int KisekaeColor;

#pragma warning restore 1591

		#endregion Fields
	}
}

#endregion
