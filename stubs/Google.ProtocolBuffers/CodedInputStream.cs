// Stand-in for the Google.ProtocolBuffers input stream that messages parse from (written from the game's callers).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Google.ProtocolBuffers
{
	/// <summary>
	/// Reads protobuf wire format from a byte range. A nested message is read under a limit: ReadTag
	/// reports false at the end of the input and at the end of the message being read.
	/// </summary>
	public sealed class CodedInputStream : IDisposable
	{
		private byte[] buf_;
		private int pos_;
		private int limit_;
		private uint lastTag_;

		private CodedInputStream(byte[] buf, int offset, int length)
		{
			if (offset < 0 || length < 0 || offset + length > buf.Length)
			{
				throw new ArgumentOutOfRangeException(nameof(length));
			}
			buf_ = buf;
			pos_ = offset;
			limit_ = offset + length;
		}

		/// <summary>
		/// Takes the rest of the stream at once, so the whole input is in memory before parsing starts.
		/// </summary>
		public CodedInputStream(Stream input)
		{
			MemoryStream copy = new MemoryStream();
			input.CopyTo(copy);
			buf_ = copy.GetBuffer();
			limit_ = (int)copy.Length;
		}

		public static CodedInputStream CreateInstance(byte[] buf, int offset, int length)
		{
			return new CodedInputStream(buf, offset, length);
		}

		/// <summary>
		/// Size of the pieces a stream is read in; -1 for no limit. The whole stream is read in one
		/// pass already, so there is nothing to limit.
		/// </summary>
		public void LimitChunkSize(int size)
		{
		}

		public void Dispose()
		{
			buf_ = Array.Empty<byte>();
			pos_ = 0;
			limit_ = 0;
		}

		public bool ReadTag(ref uint tag)
		{
			if (pos_ >= limit_)
			{
				tag = lastTag_ = 0;
				return false;
			}
			tag = lastTag_ = (uint)ReadRawVarint();
			return true;
		}

		/// <summary>
		/// Skips the field whose tag was read last, a whole group included. An end-group tag skips nothing.
		/// </summary>
		public void SkipField()
		{
			uint tag = lastTag_;
			if (tag >> 3 == 0)
			{
				throw InvalidProtocolBufferException.InvalidTag();
			}
			switch ((WireFormat.WireType)(tag & 7))
			{
				case WireFormat.WireType.Varint:
					ReadRawVarint();
					break;
				case WireFormat.WireType.Fixed64:
					Take(8);
					break;
				case WireFormat.WireType.LengthDelimited:
					Take(ReadLength());
					break;
				case WireFormat.WireType.StartGroup:
					uint inner = 0;
					do
					{
						if (!ReadTag(ref inner))
						{
							throw InvalidProtocolBufferException.Truncated();
						}
						SkipField();
					} while (inner != (tag & ~7U | (uint)WireFormat.WireType.EndGroup));
					break;
				case WireFormat.WireType.EndGroup:
					break;
				case WireFormat.WireType.Fixed32:
					Take(4);
					break;
				default:
					throw new InvalidProtocolBufferException("Protocol message tag had an invalid wire type.");
			}
		}

		public void ReadInt32(ref int value)
		{
			value = (int)ReadRawVarint();
		}

		public void ReadInt64(ref long value)
		{
			value = (long)ReadRawVarint();
		}

		public void ReadUInt32(ref uint value)
		{
			value = (uint)ReadRawVarint();
		}

		public void ReadUInt64(ref ulong value)
		{
			value = ReadRawVarint();
		}

		public void ReadBool(ref bool value)
		{
			value = ReadRawVarint() != 0;
		}

		public void ReadFloat(ref float value)
		{
			value = ReadRawFloat();
		}

		public void ReadString(ref string value)
		{
			value = ReadRawString();
		}

		public void ReadBytes(ref ByteString value)
		{
			value = new ByteString(Take(ReadLength()).ToArray());
		}

		/// <summary>
		/// Numbers the enum does not name are kept as they are.
		/// </summary>
		public void ReadEnum<T>(ref T value) where T : struct, Enum
		{
			value = (T)Enum.ToObject(typeof(T), (int)ReadRawVarint());
		}

		/// <summary>
		/// Merges a length-delimited message into the given object; bytes it leaves unread are skipped.
		/// </summary>
		public void ReadMessage(Message message)
		{
			int length = ReadLength();
			int oldLimit = limit_;
			limit_ = pos_ + length;
			message.MergeFrom(this);
			pos_ = limit_;
			limit_ = oldLimit;
		}

		public void ReadMessageArray<T>(uint tag, ICollection<T> list, Func<T> factory) where T : Message
		{
			T message = factory();
			ReadMessage(message);
			list.Add(message);
		}

		public void ReadInt32Array(uint tag, ICollection<int> list)
		{
			ReadArray(tag, list, () => (int)ReadRawVarint());
		}

		public void ReadFloatArray(uint tag, ICollection<float> list)
		{
			ReadArray(tag, list, ReadRawFloat);
		}

		public void ReadBoolArray(uint tag, ICollection<bool> list)
		{
			ReadArray(tag, list, () => ReadRawVarint() != 0);
		}

		public void ReadStringArray(uint tag, ICollection<string> list)
		{
			list.Add(ReadRawString());
		}

		/// <summary>
		/// A length-delimited tag holds a packed run of values; any other tag holds one value.
		/// </summary>
		private void ReadArray<T>(uint tag, ICollection<T> list, Func<T> read)
		{
			if ((WireFormat.WireType)(tag & 7) != WireFormat.WireType.LengthDelimited)
			{
				list.Add(read());
				return;
			}
			int length = ReadLength();
			int oldLimit = limit_;
			limit_ = pos_ + length;
			while (pos_ < limit_)
			{
				list.Add(read());
			}
			limit_ = oldLimit;
		}

		private int ReadLength()
		{
			ulong length = ReadRawVarint();
			if (length > (ulong)(limit_ - pos_))
			{
				throw InvalidProtocolBufferException.Truncated();
			}
			return (int)length;
		}

		private ReadOnlySpan<byte> Take(int count)
		{
			if (count > limit_ - pos_)
			{
				throw InvalidProtocolBufferException.Truncated();
			}
			ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(buf_, pos_, count);
			pos_ += count;
			return span;
		}

		private ulong ReadRawVarint()
		{
			ulong result = 0;
			for (int shift = 0; shift < 70; shift += 7)
			{
				byte b = Take(1)[0];
				result |= (ulong)(b & 0x7F) << shift;
				if (b < 0x80)
				{
					return result;
				}
			}
			throw new InvalidProtocolBufferException("Protocol message contained a malformed varint.");
		}

		private float ReadRawFloat()
		{
			return BinaryPrimitives.ReadSingleLittleEndian(Take(4));
		}

		private string ReadRawString()
		{
			return Encoding.UTF8.GetString(Take(ReadLength()));
		}
	}
}
