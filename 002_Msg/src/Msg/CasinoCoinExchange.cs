/*
 * Records the step a coin exchange screen is in as a one-field protocol buffer message. Through
 * IsActive, it also reports whether that step is past EStatusNon. ParseFrom builds an instance
 * with CreateInstance and fills it through MergeFrom, which reads field 1 into Mode and skips
 * other fields. WriteTo and CalcSerializedSize both leave Mode out when it is EStatusNon, so an
 * inactive instance serializes to zero bytes.
 */
#pragma warning disable 1591

using pb = Google.ProtocolBuffers;

namespace Msg
{
	public sealed class CasinoCoinExchange : pb::Message, IStateMachineProto
	{

		public CasinoCoinExchange() { }

		/// <summary>
		/// Finish is empty here, so this returns the same state as CreateEmpty.
		/// </summary>
		public static CasinoCoinExchange CreateInstance()
		{
			CasinoCoinExchange result = new CasinoCoinExchange();
			result.Finish();
			return result;
		}

		public static CasinoCoinExchange CreateEmpty()
		{
			return new CasinoCoinExchange();
		}

		public static CasinoCoinExchange DefaultInstance
		{
			// Shared static instance; its public Mode field is mutable, so changing it affects
			// every caller.
			get { return defaultInstance; }
		}
	
		#region Nested class declaration

		public static class Types
		{
			public enum Mode
			{
				EStatusNon = 0,
				EStatusLoadStart = 1,
				EStatusLoadChk = 2,
				EStatusReady = 3,
				EStatusWaitLoad = 4,
				EStatusStart = 5,
				EStatusWait = 6,
				EStatusCheckWindow = 7,
				EStatusSpecialStart = 10,
				EStatusSpecialWait = 11,
				EStatusClose = 12,
				EStatusDestroy = 13
			}
		}

		#endregion
		

		#region Constructor

		static readonly CasinoCoinExchange defaultInstance = new CasinoCoinExchange();


		#endregion


		#region Initialize & Finalize

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		public static CasinoCoinExchange ParseFrom(byte[] data)
		{
			CasinoCoinExchange result = CasinoCoinExchange.CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static CasinoCoinExchange ParseFrom(global::System.IO.Stream input)
		{
			CasinoCoinExchange result = CasinoCoinExchange.CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static CasinoCoinExchange ParseFrom(pb::CodedInputStream input)
		{
			CasinoCoinExchange result = CasinoCoinExchange.CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge From

		public override void MergeFrom(pb::CodedInputStream input)
		{
			uint tag = 0;
			while (input.ReadTag(ref tag))
			{
				switch (tag)
				{
					// A zero tag cannot name a field, since field numbers start at 1, so parsing
					// stops with an exception.
					case 0:
						{
							throw pb::InvalidProtocolBufferException.InvalidTag();
						}
					default:
						{
							// Returning on an end-group tag lets this message be read as a group
							// inside another; other unknown tags are skipped.
							if (pb::WireFormat.IsEndGroupTag(tag))
							{
								return;
							}
							input.SkipField();
							break;
						}
					case 8:
						{
							// Tag 8 is (1 << 3) | 0, field 1 as a varint.
							input.ReadEnum<Msg.CasinoCoinExchange.Types.Mode>(ref Mode);
							break;
						}
				}
			}
		}
		#endregion

		#region WriteTo

		public override void WriteTo(pb::CodedOutputStream output)
		{
			// EStatusNon (0) is omitted, so a missing field 1 reads back as EStatusNon.
			if (Mode != global::Msg.CasinoCoinExchange.Types.Mode.EStatusNon) {
				output.WriteEnum(1, (int) Mode, Mode);
			}
		}

		public override int SerializedSize
		{
			get { return CalcSerializedSize(); }
		}

		private int CalcSerializedSize()
		{
			int _size = 0;
			if (Mode != global::Msg.CasinoCoinExchange.Types.Mode.EStatusNon) {
				// For EStatusSpecialStart (10): tag byte 8 plus one varint byte for 10 gives 2.
				_size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}

			return _size;
		}
		#endregion


		public bool IsActive
		{
			get {
				// False exactly when Mode is EStatusNon, the same condition that keeps field 1 off
				// the wire.
				return Mode!=global::Msg.CasinoCoinExchange.Types.Mode.EStatusNon;
			}
		}

		public CasinoCoinExchange.Types.Mode Mode;
	}
}
