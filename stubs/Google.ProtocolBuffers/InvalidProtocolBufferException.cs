// Stand-in for the Google.ProtocolBuffers parse error (written from the game's callers).
using System.IO;

namespace Google.ProtocolBuffers
{
	public sealed class InvalidProtocolBufferException : IOException
	{
		internal InvalidProtocolBufferException(string message) : base(message)
		{
		}

		public static InvalidProtocolBufferException InvalidTag()
		{
			return new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero).");
		}

		internal static InvalidProtocolBufferException Truncated()
		{
			// This text is shorter than the library's message for a truncated input.
			return new InvalidProtocolBufferException("Protocol message ended in the middle of a field, or a length was wrong.");
		}
	}
}
