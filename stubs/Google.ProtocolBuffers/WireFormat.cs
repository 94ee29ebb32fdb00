// Stand-in for the Google.ProtocolBuffers wire format helpers (written from the game's callers).
namespace Google.ProtocolBuffers
{
	/// <summary>
	/// A tag is the field number shifted left by 3, or'ed with the wire type.
	/// </summary>
	public static class WireFormat
	{
		public enum WireType : uint
		{
			Varint = 0,
			Fixed64 = 1,
			LengthDelimited = 2,
			StartGroup = 3,
			EndGroup = 4,
			Fixed32 = 5
		}

		public static bool IsEndGroupTag(uint tag)
		{
			return (WireType)(tag & 7) == WireType.EndGroup;
		}

		internal static uint MakeTag(int field, WireType type)
		{
			return ((uint)field << 3) | (uint)type;
		}
	}
}
