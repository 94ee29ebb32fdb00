using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Short content hashes used as cache keys by the sprite and text managers.
/// </summary>
public static class StringLib
{
	public struct HashLite
	{
		public byte[] Hash;

		public uint Hash32()
		{
			return BitConverter.ToUInt32(Hash, 0);
		}
	}

	public static HashLite GenHashLite(string text)
	{
		return new HashLite { Hash = MD5.HashData(Encoding.UTF8.GetBytes(text)) };
	}

	public static ulong GenHashLiteBytes(byte[] data)
	{
		return BitConverter.ToUInt64(MD5.HashData(data), 0);
	}
}
