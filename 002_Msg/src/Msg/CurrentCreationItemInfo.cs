/*
 * Holds an item id and a count as a two-field protocol buffer message and converts it to and from
 * bytes. Each ParseFrom overload gets a fresh object from CreateInstance and fills it through
 * MergeFrom, which reads field 1 under varint tag 8 and field 2 under tag 16. WriteTo and
 * CalcSerializedSize both leave out any field whose value is zero, so the two must stay in step
 * for a caller that sizes a buffer before writing.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
	public sealed class CurrentCreationItemInfo : Google.ProtocolBuffers.Message {
		public int ItemId = 0;
		public int Count = 0;

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static CurrentCreationItemInfo CreateInstance() {
			CurrentCreationItemInfo data = new CurrentCreationItemInfo();
			// Finish is empty here, so for now this returns the same all-zero object as
			// CreateEmpty.
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static CurrentCreationItemInfo CreateEmpty() {
			CurrentCreationItemInfo data = new CurrentCreationItemInfo();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static CurrentCreationItemInfo DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// One object is shared by every caller of DefaultInstance, and its fields are public and
		/// writable, so callers must treat it as read-only.
		/// </summary>
		private static readonly CurrentCreationItemInfo defaultInstance = new CurrentCreationItemInfo ();

		// - init fields

		/**
		** 设置初始值
		*/
		public override void Init () {
		}

		/**
		** 在序列化/反序列化后结束，做数据常规处理
		*/
		public override void Finish () {
		}

		// - ParseFrom

		public static CurrentCreationItemInfo ParseFrom(byte[] data) {
			CurrentCreationItemInfo obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static CurrentCreationItemInfo ParseFrom(Stream input) {
			CurrentCreationItemInfo obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static CurrentCreationItemInfo ParseFrom(CodedInputStream input) {
			CurrentCreationItemInfo obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			// Reads until the input runs out or an end-group tag arrives. A field that appears
			// twice keeps its last value, and a field absent from the input keeps whatever the
			// object already held.
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						// An end-group tag ends this message when it is nested as a group. Any
						// other unknown tag is skipped, so input with extra fields still parses.
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - int32 ItemId = 1
					case 8: {
						input.ReadInt32(ref ItemId);
						break;
					}
					// - int32 Count = 2
					case 16: {
						input.ReadInt32(ref Count);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// Zero is never written, so a reader sees a missing field as 0. For example, ItemId 5
			// with Count 0 writes two bytes: tag 8, then 5.
			if (ItemId != 0) {
					output.WriteInt32(1, ItemId);
			}
			if (Count != 0) {
					output.WriteInt32(2, Count);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			// This is recomputed on every SerializedSize read. For example, ItemId 5 and Count 300
			// give 1+1 plus 1+2, which is 5 bytes, since 300 needs a two-byte varint.
			int size = 0;
			if (ItemId != 0) {
						size += CodedOutputStream.ComputeInt32Size (1, ItemId);
					}
			if (Count != 0) {
						size += CodedOutputStream.ComputeInt32Size (2, Count);
					}

			return size;
		}

	}
}
