/*
 * Stores a help screen's step as a protocol buffer message, together with two nested messages,
 * HelpTop and TutorialTop. MergeFrom reads field 1 into Mode and fields 3 and 4 into the nested
 * objects HelpTop and TutorialTop already hold. It skips any other field. WriteTo and
 * CalcSerializedSize use field numbers 3 and 4 for the nested messages too, so output read back by
 * MergeFrom lands in the same members.
 */
#pragma warning disable 1591

using pb = Google.ProtocolBuffers;

namespace Msg
{
	public sealed class HelpManager : pb::Message
	{

		public HelpManager() { }

		/// <summary>
		/// Finish has an empty body here, so the result is the same as CreateEmpty.
		/// </summary>
		public static HelpManager CreateInstance()
		{
			HelpManager result = new HelpManager();
			result.Finish();
			return result;
		}

		public static HelpManager CreateEmpty()
		{
			return new HelpManager();
		}

		public static HelpManager DefaultInstance
		{
			// One shared static instance; its public fields, including the nested messages, are
			// visible to and changeable by every caller.
			get { return defaultInstance; }
		}
	
		#region Nested class declaration

		public static class Types
		{
			public enum Mode
			{
				EStatusNone = 0,
				EStatusInitialize = 1,
				EStatusWaitFlashLoad = 2,
				EStatusWaitFlashCopy = 3,
				EStatusStart = 4,
				EStatusStartWait = 5,
				EStatusMain = 6,
				EStatusEndStart = 7,
				EStatusEnd = 8
			}
		}

		#endregion


		#region Constructor

		static readonly HelpManager defaultInstance = new HelpManager();


		#endregion


		#region Initialize & Finalize

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		public static HelpManager ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static HelpManager ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static HelpManager ParseFrom(pb::CodedInputStream input)
		{
			var result = CreateInstance();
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
					// Field numbers start at 1, so a zero tag is treated as invalid input.
					case 0:
						{
							throw pb::InvalidProtocolBufferException.InvalidTag();
						}
					default:
						{
							// Stops at an end-group marker when read as a group; other unknown
							// tags are skipped so parsing can go on.
							if (pb::WireFormat.IsEndGroupTag(tag))
							{
								return;
							}
							input.SkipField();
							break;
						}
					case 8:
					{
						input.ReadEnum<HelpManager.Types.Mode>(ref Mode);
						break;
					}
					// Tag 26 is (3 << 3) | 2, so HelpTop is field 3 and must match WriteMessage(3,
					// ...) below. Tag 34 likewise pairs TutorialTop with field 4.
					case 26:
					{
						input.ReadMessage(HelpTop);
						break;
					}
					case 34:
					{
						input.ReadMessage(TutorialTop);
						break;
					}
				}
			}
		}
		#endregion

		#region WriteTo

		public override void WriteTo(pb::CodedOutputStream output)
		{
			// EStatusNone (0) is omitted, so a missing field 1 reads back as EStatusNone.
			if (Mode != global::Msg.HelpManager.Types.Mode.EStatusNone) {
				output.WriteEnum(1, (int) Mode, Mode);
			}
			// HelpTop and TutorialTop start as new instances, so both are written unless a caller
			// sets them to null.
			if (HelpTop != null) {
				output.WriteMessage(3, HelpTop);
			}
			if (TutorialTop != null) {
				output.WriteMessage(4, TutorialTop);
			}
		}

		public override int SerializedSize
		{
			get { return CalcSerializedSize(); }
		}

		private int CalcSerializedSize()
		{
			int _size = 0;
			if (Mode != global::Msg.HelpManager.Types.Mode.EStatusNone) {
				// For EStatusMain (6): one tag byte plus one varint byte gives 2.
				_size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}
			if (HelpTop != null) {
				_size += pb::CodedOutputStream.ComputeMessageSize(3, HelpTop);
			}
			if (TutorialTop != null) {
				_size += pb::CodedOutputStream.ComputeMessageSize(4, TutorialTop);
			}

			return _size;
		}
		#endregion

		public HelpManager.Types.Mode Mode;

		public HelpTop HelpTop = new HelpTop();

		public TutorialTop TutorialTop = new TutorialTop();
	}
}
