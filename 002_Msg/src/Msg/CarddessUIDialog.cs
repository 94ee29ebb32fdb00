/*
 * Carries a dialog's mode and its dialog type as a two-field protocol buffer message. MergeFrom
 * reads field 1 into Mode and field 2 into DialogType, and skips anything else. WriteTo and
 * CalcSerializedSize write or count each field only when it differs from its zero value, None or
 * Yn. A dialog in its default state therefore serializes to zero bytes.
 */
#pragma warning disable 1591

using pb = Google.ProtocolBuffers;

namespace Msg
{
	public sealed class CarddessUIDialog : pb::Message
	{

		public CarddessUIDialog() { }

		/// <summary>
		/// Finish has an empty body here, so this yields the same state as CreateEmpty.
		/// </summary>
		public static CarddessUIDialog CreateInstance()
		{
			CarddessUIDialog result = new CarddessUIDialog();
			result.Finish();
			return result;
		}

		public static CarddessUIDialog CreateEmpty()
		{
			return new CarddessUIDialog();
		}

		public static CarddessUIDialog DefaultInstance
		{
			// One static instance shared by every caller; changes to its public fields are visible
			// to all of them.
			get { return defaultInstance; }
		}
	
		#region Nested class declaration

		public static class Types
		{
			public enum Mode
			{
				None = 0,
				Load = 1,
				Cloas = 2,
				In = 3,
				Open = 4,
				Out = 5,
				Select = 6,
				SelectFin = 7,
				Max = 8
			}
			public enum DialogType
			{
				Yn = 0,
				Confirm = 1
			}
		}

		#endregion


		#region Constructor

		static readonly CarddessUIDialog defaultInstance = new CarddessUIDialog();


		#endregion


		#region Initialize & Finalize

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		public static CarddessUIDialog ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static CarddessUIDialog ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static CarddessUIDialog ParseFrom(pb::CodedInputStream input)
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
					// Field numbers start at 1, so a zero tag is rejected as malformed input.
					case 0:
						{
							throw pb::InvalidProtocolBufferException.InvalidTag();
						}
					default:
						{
							// Returns when this message is being read as a group and its end
							// marker arrives. Other unknown tags are skipped rather than treated
							// as errors.
							if (pb::WireFormat.IsEndGroupTag(tag))
							{
								return;
							}
							input.SkipField();
							break;
						}
					case 8:
					{
						input.ReadEnum<CarddessUIDialog.Types.Mode>(ref Mode);
						break;
					}
					// Tag 16 is (2 << 3) | 0: field 2 as a varint.
					case 16:
					{
						input.ReadEnum<CarddessUIDialog.Types.DialogType>(ref DialogType);
						break;
					}
				}
			}
		}
		#endregion

		#region WriteTo

		public override void WriteTo(pb::CodedOutputStream output)
		{
			if (Mode != global::Msg.CarddessUIDialog.Types.Mode.None) {
				output.WriteEnum(1, (int) Mode, Mode);
			}
			// Yn is the zero value and is omitted. Confirm is written as tag byte 16 plus value
			// byte 1, 2 bytes.
			if (DialogType != global::Msg.CarddessUIDialog.Types.DialogType.Yn) {
				output.WriteEnum(2, (int) DialogType, DialogType);
			}
		}

		public override int SerializedSize
		{
			// Recomputed on each read from the same conditions WriteTo uses, so a change to one
			// must be copied to the other.
			get { return CalcSerializedSize(); }
		}

		private int CalcSerializedSize()
		{
			int _size = 0;
			if (Mode != global::Msg.CarddessUIDialog.Types.Mode.None) {
				_size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}
			if (DialogType != global::Msg.CarddessUIDialog.Types.DialogType.Yn) {
				_size += pb::CodedOutputStream.ComputeEnumSize(2, (int) DialogType);
			}

			return _size;
		}
		#endregion

		public CarddessUIDialog.Types.Mode Mode;

		public CarddessUIDialog.Types.DialogType DialogType;
	}
}
