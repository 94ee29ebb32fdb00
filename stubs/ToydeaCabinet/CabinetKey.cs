// Stands in for ToydeaCabinet's CabinetKey: a 64-bit key, filled field by field from the top and read back from the bottom.
using System;
using System.Text;

namespace ToydeaCabinet
{
	public readonly struct CabinetKey : IEquatable<CabinetKey>, IComparable<CabinetKey>
	{
		readonly ulong bits_;
		readonly int width_;	// bits filled from the top; what GetPrefixed matches on

		CabinetKey(ulong bits, int width)
		{
			bits_ = bits;
			width_ = width;
		}

		/// Puts value in the next `width` bits below those already stored.
		public CabinetKey Store(int width, ulong value)
		{
			if (width < 1 || width_ + width > 64) throw new ArgumentOutOfRangeException(nameof(width), "A key holds 64 bits.");
			if (width < 64 && value >> width != 0) throw new ArgumentOutOfRangeException(nameof(value), "The value needs more than " + width + " bits.");
			return new CabinetKey(bits_ | value << (64 - width_ - width), width_ + width);
		}

		/// Takes the lowest `width` bits of the 64 as value; the key returned is the rest, moved down.
		public CabinetKey Unstore(int width, out ulong value)
		{
			if (width < 1 || width > 64) throw new ArgumentOutOfRangeException(nameof(width));
			value = width == 64 ? bits_ : bits_ & ((1UL << width) - 1);
			return new CabinetKey(width == 64 ? 0 : bits_ >> width, 64);
		}

		/// The UTF-8 bytes of the text, at most 8, stored from the top: (CabinetKey)"S" is the prefix of keys whose top byte is 'S'.
		public static explicit operator CabinetKey(string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text);
			if (bytes.Length > 8) throw new ArgumentException("A key holds at most 8 bytes: " + text, nameof(text));
			var key = new CabinetKey();
			foreach (var b in bytes) key = key.Store(8, b);
			return key;
		}

		internal ulong Bits { get { return bits_; } }

		internal static CabinetKey FromBits(ulong bits) { return new CabinetKey(bits, 64); }

		internal bool StartsWith(CabinetKey prefix) { return prefix.width_ == 0 || (bits_ ^ prefix.bits_) >> (64 - prefix.width_) == 0; }

		public bool Equals(CabinetKey other) { return bits_ == other.bits_; }

		public override bool Equals(object obj) { return obj is CabinetKey other && Equals(other); }

		public override int GetHashCode() { return bits_.GetHashCode(); }

		public int CompareTo(CabinetKey other) { return bits_.CompareTo(other.bits_); }
	}
}
