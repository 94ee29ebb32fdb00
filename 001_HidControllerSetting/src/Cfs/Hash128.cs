/*
 * Holds a 128-bit value as two ulongs, filled big-endian from 16 raw bytes or from ASCII hex
 * digits. Equality and hashing use only those two halves, never the cached string str_.
 */
using System;

namespace Cfs {
	/// <summary>
	/// A 128-bit hash. Made from 16 raw bytes, or from its 32 hex digits as text.
	/// </summary>
	public struct Hash128 : IEquatable<Hash128> {
		readonly ulong hi_;
		readonly ulong lo_;
		string str_;

		public Hash128(byte[] data, int offset, int len) {
			hi_ = 0;
			lo_ = 0;
			str_ = null;
			if (len == 16) {
				for (var i = 0; i < 8; i++) {
					hi_ = (hi_ << 8) | data[offset + i];
					lo_ = (lo_ << 8) | data[offset + 8 + i];
				}
			} else {
				for (var i = 0; i < len; i++) {
					// OR with 0x20 lowers ASCII letters, so 'A' to 'F' read like 'a' to 'f', and
					// digits already carry that bit. The last 16 digits go to lo_ and any before
					// them to hi_, so 32 digits split 16 and 16.
					var c = data[offset + i] | 0x20;
					var v = (ulong)(c <= '9' ? c - '0' : c - 'a' + 10);
					if (i < len - 16) {
						hi_ = (hi_ << 4) | v;
					} else {
						lo_ = (lo_ << 4) | v;
					}
				}
			}
		}

		public void MakeStringHash() {
			if (str_ == null) {
				str_ = hi_.ToString("x16") + lo_.ToString("x16");
			}
		}

		public override string ToString() {
			return str_ ?? hi_.ToString("x16") + lo_.ToString("x16");
		}

		public bool Equals(Hash128 other) {
			return hi_ == other.hi_ && lo_ == other.lo_;
		}

		public override bool Equals(object obj) {
			return obj is Hash128 && Equals((Hash128)obj);
		}

		public override int GetHashCode() {
			return (hi_ ^ lo_).GetHashCode();
		}

		public static bool operator ==(Hash128 a, Hash128 b) {
			return a.Equals(b);
		}

		public static bool operator !=(Hash128 a, Hash128 b) {
			return !a.Equals(b);
		}
	}
}
