// Stand-in for the Google.ProtocolBuffers byte string (written from the game's callers).
using System;

namespace Google.ProtocolBuffers
{
	/// <summary>
	/// Immutable bytes of a bytes field. Two byte strings are equal when their contents are.
	/// </summary>
	public sealed class ByteString
	{
		internal readonly byte[] bytes_;

		public ByteString()
		{
			bytes_ = Array.Empty<byte>();
		}

		internal ByteString(byte[] bytes)
		{
			bytes_ = bytes;
		}

		public static bool operator ==(ByteString a, ByteString b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if (a is null || b is null)
			{
				return false;
			}
			return a.bytes_.AsSpan().SequenceEqual(b.bytes_);
		}

		public static bool operator !=(ByteString a, ByteString b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj as ByteString;
		}

		public override int GetHashCode()
		{
			HashCode hash = new HashCode();
			hash.AddBytes(bytes_);
			return hash.ToHashCode();
		}
	}
}
