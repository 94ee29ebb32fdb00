// Stand-in for the Google.ProtocolBuffers output stream that messages write to (written from the game's callers).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;

namespace Google.ProtocolBuffers
{
	/// <summary>
	/// Writes protobuf wire format into a byte range (see Message.WriteTo). Repeated fields are written
	/// unpacked, one tag per element, as the messages' sizes count them; a null string or message is
	/// written empty. The Compute*Size methods count the tag too.
	/// </summary>
	public sealed class CodedOutputStream
	{
		private readonly byte[] buf_;
		private int pos_;
		private readonly int limit_;

		/// <summary>
		/// In this stub only Message.WriteTo can build the stream, through this internal
		/// constructor, unlike the library, which offers public CreateInstance factories.
		/// </summary>
		internal CodedOutputStream(byte[] buf, int offset, int length)
		{
			if (offset < 0 || length < 0 || offset + length > buf.Length)
			{
				throw new ArgumentOutOfRangeException(nameof(length));
			}
			buf_ = buf;
			pos_ = offset;
			limit_ = offset + length;
		}

		public void WriteInt32(int field, int value)
		{
			WriteTag(field, WireFormat.WireType.Varint);
			WriteRawVarint((ulong)(long)value);
		}

		public void WriteInt64(int field, long value)
		{
			WriteTag(field, WireFormat.WireType.Varint);
			WriteRawVarint((ulong)value);
		}

		public void WriteUInt32(int field, uint value)
		{
			WriteTag(field, WireFormat.WireType.Varint);
			WriteRawVarint(value);
		}

		public void WriteUInt64(int field, ulong value)
		{
			WriteTag(field, WireFormat.WireType.Varint);
			WriteRawVarint(value);
		}

		public void WriteBool(int field, bool value)
		{
			WriteTag(field, WireFormat.WireType.Varint);
			WriteRawVarint(value ? 1UL : 0UL);
		}

		public void WriteFloat(int field, float value)
		{
			WriteTag(field, WireFormat.WireType.Fixed32);
			BinaryPrimitives.WriteSingleLittleEndian(Reserve(4), value);
		}

		public void WriteEnum(int field, int value, object raw)
		{
			WriteInt32(field, value);
		}

		public void WriteString(int field, string value)
		{
			WriteTag(field, WireFormat.WireType.LengthDelimited);
			value = value ?? "";
			int length = Encoding.UTF8.GetByteCount(value);
			WriteRawVarint((ulong)length);
			Encoding.UTF8.GetBytes(value, Reserve(length));
		}

		public void WriteBytes(int field, ByteString value)
		{
			byte[] bytes = value == null ? Array.Empty<byte>() : value.bytes_;
			WriteTag(field, WireFormat.WireType.LengthDelimited);
			WriteRawVarint((ulong)bytes.Length);
			bytes.CopyTo(Reserve(bytes.Length));
		}

		public void WriteMessage(int field, Message value)
		{
			WriteTag(field, WireFormat.WireType.LengthDelimited);
			if (value == null)
			{
				WriteRawVarint(0);
				return;
			}
			WriteRawVarint((ulong)value.SerializedSize);
			value.WriteTo(this);
		}

		public void WriteMessageArray<T>(int field, IEnumerable<T> list) where T : Message
		{
			foreach (T value in list)
			{
				WriteMessage(field, value);
			}
		}

		public void WriteInt32Array(int field, IEnumerable<int> list)
		{
			foreach (int value in list)
			{
				WriteInt32(field, value);
			}
		}

		public void WriteFloatArray(int field, IEnumerable<float> list)
		{
			foreach (float value in list)
			{
				WriteFloat(field, value);
			}
		}

		public void WriteBoolArray(int field, IEnumerable<bool> list)
		{
			foreach (bool value in list)
			{
				WriteBool(field, value);
			}
		}

		public void WriteStringArray(int field, IEnumerable<string> list)
		{
			foreach (string value in list)
			{
				WriteString(field, value);
			}
		}

		public static int ComputeInt32Size(int field, int value)
		{
			return TagSize(field) + VarintSize((ulong)(long)value);
		}

		public static int ComputeInt64Size(int field, long value)
		{
			return TagSize(field) + VarintSize((ulong)value);
		}

		public static int ComputeUInt32Size(int field, uint value)
		{
			return TagSize(field) + VarintSize(value);
		}

		public static int ComputeUInt64Size(int field, ulong value)
		{
			return TagSize(field) + VarintSize(value);
		}

		public static int ComputeBoolSize(int field, bool value)
		{
			return TagSize(field) + 1;
		}

		public static int ComputeFloatSize(int field, float value)
		{
			return TagSize(field) + 4;
		}

		public static int ComputeEnumSize(int field, int value)
		{
			return ComputeInt32Size(field, value);
		}

		public static int ComputeStringSize(int field, string value)
		{
			return LengthDelimitedSize(field, Encoding.UTF8.GetByteCount(value ?? ""));
		}

		public static int ComputeBytesSize(int field, ByteString value)
		{
			return LengthDelimitedSize(field, value == null ? 0 : value.bytes_.Length);
		}

		public static int ComputeMessageSize(int field, Message value)
		{
			return LengthDelimitedSize(field, value == null ? 0 : value.SerializedSize);
		}

		private static int LengthDelimitedSize(int field, int length)
		{
			return TagSize(field) + VarintSize((ulong)length) + length;
		}

		private static int TagSize(int field)
		{
			return VarintSize(WireFormat.MakeTag(field, WireFormat.WireType.Varint));
		}

		private static int VarintSize(ulong value)
		{
			int size = 1;
			while (value >= 0x80)
			{
				value >>= 7;
				size++;
			}
			return size;
		}

		private void WriteTag(int field, WireFormat.WireType type)
		{
			WriteRawVarint(WireFormat.MakeTag(field, type));
		}

		private void WriteRawVarint(ulong value)
		{
			while (value >= 0x80)
			{
				Reserve(1)[0] = (byte)(value | 0x80);
				value >>= 7;
			}
			Reserve(1)[0] = (byte)value;
		}

		private Span<byte> Reserve(int count)
		{
			// Running out of room throws InvalidOperationException here, while the library throws
			// its own OutOfSpaceException, an IOException, so a handler that catches IOException
			// does not see this failure.
			if (count > limit_ - pos_)
			{
				throw new InvalidOperationException("CodedOutputStream ran out of room: the message is larger than the space given.");
			}
			Span<byte> span = new Span<byte>(buf_, pos_, count);
			pos_ += count;
			return span;
		}
	}
}
