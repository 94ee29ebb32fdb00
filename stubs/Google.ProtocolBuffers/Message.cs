// Stand-in for the Google.ProtocolBuffers message base class (written from the game's callers).
using System.IO;

namespace Google.ProtocolBuffers
{
	/// <summary>
	/// Base of every generated message. Each message brings its own static CreateInstance and ParseFrom,
	/// which the game finds by reflection.
	/// </summary>
	public abstract class Message
	{
		public int CurrentInParseLevel { get; set; }

		public abstract int SerializedSize { get; }

		public abstract void Init();

		public abstract void Finish();

		public abstract void MergeFrom(CodedInputStream input);

		public abstract void WriteTo(CodedOutputStream output);

		public void MergeFrom(byte[] data)
		{
			MergeFrom(CodedInputStream.CreateInstance(data, 0, data.Length));
		}

		public void MergeFrom(Stream input)
		{
			using (CodedInputStream coded = new CodedInputStream(input))
			{
				MergeFrom(coded);
			}
		}

		/// <summary>
		/// Writes the message into buf from offset on; length is the room there, and running past it throws.
		/// </summary>
		public void WriteTo(byte[] buf, int offset, int length)
		{
			WriteTo(new CodedOutputStream(buf, offset, length));
		}
	}
}
