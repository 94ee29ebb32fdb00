/*
 * Wraps a single enum, a menu's mode, as a protocol buffer message. MergeFrom reads tag 8 (field
 * 1, varint) into Mode and skips any other field. WriteTo and CalcSerializedSize emit that field
 * only when Mode is not None. The size is therefore 0 for None and 2 bytes for each other named
 * mode, since every value fits in one varint byte.
 */
#pragma warning disable 1591

using pb = Google.ProtocolBuffers;

namespace Msg
{
	public sealed class CarddessUIMenu : pb::Message
	{

		public CarddessUIMenu() { }

		/// <summary>
		/// Finish has an empty body here, so the result equals a CreateEmpty instance.
		/// </summary>
		public static CarddessUIMenu CreateInstance()
		{
			CarddessUIMenu result = new CarddessUIMenu();
			result.Finish();
			return result;
		}

		public static CarddessUIMenu CreateEmpty()
		{
			return new CarddessUIMenu();
		}

		public static CarddessUIMenu DefaultInstance
		{
			// The same static object is returned on every call; writing to its Mode changes it for
			// every caller.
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
				Max = 6
			}
		}

		#endregion


		#region Constructor

		static readonly CarddessUIMenu defaultInstance = new CarddessUIMenu();


		#endregion


		#region Initialize & Finalize

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		public static CarddessUIMenu ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static CarddessUIMenu ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static CarddessUIMenu ParseFrom(pb::CodedInputStream input)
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
					case 0:
						{
							throw pb::InvalidProtocolBufferException.InvalidTag();
						}
					default:
						{
							// An end-group tag stops reading when this message sits inside a
							// group; any other unrecognised field is skipped.
							if (pb::WireFormat.IsEndGroupTag(tag))
							{
								return;
							}
							input.SkipField();
							break;
						}
					case 8:
					{
						input.ReadEnum<CarddessUIMenu.Types.Mode>(ref Mode);
						break;
					}
				}
			}
		}
		#endregion

		#region WriteTo

		public override void WriteTo(pb::CodedOutputStream output)
		{
			if (Mode != global::Msg.CarddessUIMenu.Types.Mode.None) {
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
			if (Mode != global::Msg.CarddessUIMenu.Types.Mode.None) {
				// Must mirror the condition in WriteTo. For Open (4), one tag byte plus one value
				// byte gives 2.
				_size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}

			return _size;
		}
		#endregion

		public CarddessUIMenu.Types.Mode Mode;
	}
}
