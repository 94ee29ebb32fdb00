// Stand-in for the out-parameter readers of the Google.ProtocolBuffers input stream (written from the game's callers).
using System;
using Google.ProtocolBuffers;

/// <summary>
/// Some messages call the readers with out instead of ref; C# cannot overload on that, so these extensions
/// take the out form. They are global because several of those files import no Google.ProtocolBuffers
/// namespace (they name the types in full), and an extension is only found through its namespace.
/// </summary>
public static class CodedInputStreamOutExtensions
{
	public static bool ReadTag(this CodedInputStream input, out uint tag)
	{
		tag = 0;
		return input.ReadTag(ref tag);
	}

	public static void ReadInt32(this CodedInputStream input, out int value)
	{
		value = 0;
		input.ReadInt32(ref value);
	}

	public static void ReadEnum<T>(this CodedInputStream input, out T value) where T : struct, Enum
	{
		value = default(T);
		input.ReadEnum(ref value);
	}
}
