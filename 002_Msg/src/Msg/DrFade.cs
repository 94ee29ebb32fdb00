/*
 * Holds a two-field protobuf message, an int Sync and a Mode enum, and converts it to and from the
 * wire format. ParseFrom creates an instance and merges bytes, a stream or a coded stream into it.
 * WriteTo and CalcSerializedSize both skip fields holding 0 or FadeModeIn, so they must agree on
 * which fields are emitted.
 */
namespace Msg
{
	public sealed class DrFade : Google.ProtocolBuffers.Message
	{
		public int Sync;

		public DrFade.Types.Mode Mode;

		public static DrFade CreateInstance()
		{
			DrFade result = new DrFade();
			result.Finish();
			return result;
		}

		public static DrFade CreateEmpty()
		{
			return new DrFade();
		}

		public static DrFade DefaultInstance => DrFade.defaultInstance;

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		public static DrFade ParseFrom(byte[] data)
		{
			DrFade result = DrFade.CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static DrFade ParseFrom(global::System.IO.Stream input)
		{
			DrFade result = DrFade.CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static DrFade ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
		{
			DrFade result = DrFade.CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
		{
			uint tag;
			while (input.ReadTag(out tag))
			{
				uint num = tag;
				if (num == 0U)
				{
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				}
				// An end-group tag ends the loop, so this message can also be read as a nested
				// group.
				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
				{
					break;
				}
				// Tag 8 is field 1 as a varint (1<<3|0) and is read into Sync. Tag 16 is field 2
				// (2<<3|0) and is read into Mode. Other tags are skipped, so unknown fields don't
				// stop parsing.
				if (num != 8U)
				{
					if (num != 16U)
					{
						input.SkipField();
					}
					else
					{
						input.ReadEnum<DrFade.Types.Mode>(out this.Mode);
					}
				}
				else
				{
					input.ReadInt32(out this.Sync);
				}
			}
		}

		public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
		{
			if (this.Sync != 0)
			{
				output.WriteInt32(1, this.Sync);
			}
			// FadeModeIn is enum value 0, so it is left off the wire and reads back as the unset
			// default.
			if (this.Mode != DrFade.Types.Mode.FadeModeIn)
			{
				output.WriteEnum(2, (int)this.Mode, this.Mode);
			}
		}

		public override int SerializedSize => this.CalcSerializedSize();

		private int CalcSerializedSize()
		{
			int num = 0;
			if (this.Sync != 0)
			{
				num += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, this.Sync);
			}
			if (this.Mode != DrFade.Types.Mode.FadeModeIn)
			{
				num += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(2, (int)this.Mode);
			}
			return num;
		}

		private static readonly DrFade defaultInstance = new DrFade();

		public static class Types
		{
			public enum Mode
			{
				FadeModeIn,
				FadeModeOut,
				FadeModeMax
			}
		}
	}
}
