/*
 * Message driven by a Mode that also carries a FlashAnim, a SelectItem index, a list of
 * KisekaeInfo entries, a Selected value and a KisekaeColor value, as protocol buffer fields 1 to
 * 6. KisekaeInfo is a nested message of its own with a Name and two flags. It is decoded through
 * ReadMessageArray, with its CreateInstance as the factory for each entry. Parsing goes from
 * ParseFrom to a fresh instance to MergeFrom. For writing, WriteTo emits the fields and
 * CalcSerializedSize repeats its checks to report the size. IsActive and IsMain read only Mode.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace Msg
{
    public sealed class TechouKisekae : pb::Message, IInputProto, IStateMachineProto 
	{
		#region Constructors

        /// <summary>
        /// FlashAnim and Info start non-null, so MergeFrom has objects to decode fields 2 and 4
        /// into. For the same reason FlashAnim passes WriteTo's null check and is written even when
        /// nothing was set in it.
        /// </summary>
        public TechouKisekae()
        {
            FlashAnim = new FlashAnim();
            Info = new scg::List<Types.KisekaeInfo>();
        }

        /// <summary>
        /// Shared by every caller of DefaultInstance; its public fields and list can be changed
        /// through it.
        /// </summary>
        private static readonly TechouKisekae defaultInstance = new TechouKisekae();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouKisekae CreateInstance()
        {
            var m = new TechouKisekae();
            m.Finish();

            return m;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public static TechouKisekae CreateEmpty()
        {
            return new TechouKisekae();
        }

        #endregion Constructors

        #region Public Properties

        public static TechouKisekae DefaultInstance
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

		public static TechouKisekae ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static TechouKisekae ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static TechouKisekae ParseFrom(pb::CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		/// <summary>
		/// Field 2 (tag 18) and field 4 (tag 34) are length-delimited nested messages. Tags 8, 24,
		/// 40 and 48 are varints for fields 1, 3, 5 and 6.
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
						// Decodes into the FlashAnim object already held, which the constructor
						// supplies.
						input.ReadMessage(FlashAnim);

						break;
					}
					case 24:
					{
						input.ReadInt32(ref SelectItem);

						break;
					}
					case 34:
					{
						// The list is recreated if a caller set it to null, so the repeated field
						// 4 entries have a target. KisekaeInfo.CreateInstance supplies each new
						// element.
						if (Info == null)
						{
							Info = new scg::List<Types.KisekaeInfo>();
						}

						input.ReadMessageArray(tag, Info,  Types.KisekaeInfo.CreateInstance);

						break;
					}
					case 40:
					{
						input.ReadInt32(ref Selected);

						break;
					}
					case 48:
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
		/// Fields go out in number order 1 to 6. The two nested fields are written whenever their
		/// reference is non-null, and the scalars only when they are nonzero.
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

			if (SelectItem != 0)
			{
				output.WriteInt32(3, SelectItem);
			}

			if (Info != null)
			{
				output.WriteMessageArray(4, Info);
			}

			if (Selected != 0)
			{
				output.WriteInt32(5, Selected);
			}

			if (KisekaeColor != 0)
			{
				output.WriteInt32(6, KisekaeColor);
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
		/// Must apply exactly the checks WriteTo uses so the size matches the bytes written.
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
				// A nested message costs at least two bytes here, one for the field-2 tag and at
				// least one for its length, even when it holds no data.
				size_ += pb::CodedOutputStream.ComputeMessageSize(2, FlashAnim);
			}

			if (SelectItem != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(3, SelectItem);
			}

			if (Info != null)
			{
				// Each list element is sized separately with its own field-4 tag and length
				// prefix, so three entries carry three tags; an empty list adds nothing.
				foreach (Types.KisekaeInfo i in Info)
				{
					size_ += pb::CodedOutputStream.ComputeMessageSize(4, i);
				}
			}

			if (Selected != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(5, Selected);
			}

			if (KisekaeColor != 0)
			{
				size_ += pb::CodedOutputStream.ComputeInt32Size(6, KisekaeColor);
			}

			return size_;
		}

		#endregion Serialize

		#region Message Methods

		/// <summary>
		/// True from EStatusInitialize (1) through EStatusEnd (7); EStatusNone alone gives false.
		/// </summary>
		public bool IsActive
		{
			get { return Mode >= Types.Mode.EStatusInitialize; }
		}

		public bool IsMain
		{
			// True only in EStatusMain, which is 5 here.
			get { return Mode == Types.Mode.EStatusMain; }
		}

		#endregion Message Methods

		#endregion Methods

		#region Fields
#pragma warning disable 1591

        public static class Types
        {
		#region Nested Types
        /// <summary>
        /// Nested message for one list entry, with its own defaults, parsing and writing. It is
        /// encoded inside field 4 of the outer message.
        /// </summary>
        public sealed class KisekaeInfo : pb::Message
        {
            #region Constructors

            /// <summary>
            /// Name starts as a new UnicodeString, so MergeFrom can read tag 10 into it and field 1
            /// is written even for a fresh entry.
            /// </summary>
            public KisekaeInfo()
            {
                Name = new UnicodeString();
            }

            private static readonly KisekaeInfo defaultInstance = new KisekaeInfo();
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public static KisekaeInfo CreateInstance()
            {
                var m = new KisekaeInfo();
                m.Finish();

                return m;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public static KisekaeInfo CreateEmpty()
            {
                return new KisekaeInfo();
            }

            #endregion Constructors

            #region Public Properties

            public static KisekaeInfo DefaultInstance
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

            public static KisekaeInfo ParseFrom(byte[] data)
            {
                var result = CreateInstance();
                result.MergeFrom(data);
                return result;
            }

            public static KisekaeInfo ParseFrom(global::System.IO.Stream input)
            {
                var result = CreateInstance();
                result.MergeFrom(input);
                return result;
            }

            public static KisekaeInfo ParseFrom(pb::CodedInputStream input)
            {
                var result = CreateInstance();
                result.MergeFrom(input);
                return result;
            }

            /// <summary>
            /// Tag 10 is field 1 as a length-delimited message; 16 and 24 are fields 2 and 3 as
            /// varint booleans. Tag 0 throws, an end-group tag returns, and other tags are skipped.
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
                        case 10:
                        {
                            input.ReadMessage(Name);

                            break;
                        }
                        case 16:
                        {
                            input.ReadBool(ref Enabled);

                            break;
                        }
                        case 24:
                        {
                            input.ReadBool(ref IsNew);

                            break;
                        }
                    }
                }
            }

            #endregion MergeFrom

            #region Serialize

            /// <summary>
            /// Name is written whenever it is non-null, the two flags only when true, so a false
            /// flag reads back as false by default.
            /// </summary>
            public override void WriteTo(pb::CodedOutputStream output)
            {
                if (Name != null)
                {
                    output.WriteMessage(1, Name);
                }

                if (Enabled != false)
                {
                    output.WriteBool(2, Enabled);
                }

                if (IsNew != false)
                {
                    output.WriteBool(3, IsNew);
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
            /// Same three checks as WriteTo, in the same order.
            /// </summary>
            private int CalcSerializedSize()
            {
                int size_ = 0;

                if (Name != null)
                {
                    size_ += pb::CodedOutputStream.ComputeMessageSize(1, Name);
                }

                if (Enabled != false)
                {
                    size_ += pb::CodedOutputStream.ComputeBoolSize(2, Enabled);
                }

                if (IsNew != false)
                {
                    size_ += pb::CodedOutputStream.ComputeBoolSize(3, IsNew);
                }

                return size_;
            }

            #endregion Serialize

            #endregion Methods

            #region Fields

            public UnicodeString Name;

            public bool Enabled;

            public bool IsNew;

            #endregion Fields
        }

		#endregion Nested Types

	    // Defines
        public enum Mode
        {
            /// <summary>
            /// EStatusNone must stay the lowest value, because WriteTo omits it and IsActive treats
            /// everything below EStatusInitialize as inactive.
            /// </summary>
            EStatusNone     = 0,
            EStatusInitialize   = 1,   // 初期化
            EStatusWaitFlashLoad  = 2,   // ロード完了待ち
            EStatusStart      = 3,   // 開始
            EStatusStartWait    = 4,   // 開始待ち
            EStatusMain     = 5,   // 制御
            EStatusEndStart   = 6,   // 終了開始
            EStatusEnd      = 7    // 終了
        }
        }

        public TechouKisekae.Types.Mode Mode;

        public FlashAnim FlashAnim;

        public int SelectItem;

        /// <summary>
        /// Each element is written and sized as its own field-4 message.
        /// </summary>
        public scg::List<TechouKisekae.Types.KisekaeInfo> Info; 

        public int Selected;

        public int KisekaeColor;

#pragma warning restore 1591

		#endregion Fields
	}
}

#endregion
