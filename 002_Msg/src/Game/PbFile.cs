using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace Game
{
	/// <summary>
	/// A .pb file is one list: each message is field 1, length-delimited.
	/// </summary>
	public static class PbFile
	{
		public static List<T> ReadPbList<T>(Func<T> constructor, byte[] buf, int offset, int length) where T : Message
		{
			var ret = new List<T>();
			var input = CodedInputStream.CreateInstance(buf, offset, length);
			uint tag = 0;
			while (input.ReadTag(ref tag))
			{
				if (tag == 10)
				{
					input.ReadMessageArray(tag, ret, constructor);
				}
				else
				{
					input.SkipField();
				}
			}
			return ret;
		}
	}
}
