/*
 * Carries a list of item id and count entries as protocol buffer field 1, with each entry stored
 * as a length-delimited nested message. ParseFrom builds a fresh package with CreateInstance, and
 * then MergeFrom appends one entry for each field-1 record it meets, using
 * CurrentCreationItemInfo.CreateInstance to build each entry. WriteTo writes every entry in list
 * order, and CalcSerializedSize adds up the same per-entry sizes, so the list must not change
 * between the two calls.
 */
using System.IO;
using System.Collections.Generic;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers;

namespace Msg
{
    /**
    创造现在的数据包类型
    */

	public sealed class CurrentCreationItemInfoPackage : Google.ProtocolBuffers.Message {
		/// <summary>
		/// Starts empty rather than null, so the list can be added to right away. MergeFrom appends
		/// to it and never clears it, so merging into a package that already holds entries keeps
		/// the old ones.
		/// </summary>
		public System.Collections.Generic.List<CurrentCreationItemInfo> CurrentCreationItemInfo = new System.Collections.Generic.List<CurrentCreationItemInfo>();

		// - create instance

		/**
		** 创建带初始值的类
		*/
		public static CurrentCreationItemInfoPackage CreateInstance() {
			CurrentCreationItemInfoPackage data = new CurrentCreationItemInfoPackage();
			data.Finish();
			return data;
		}

		/**
		** 创建空类
		*/
		public static CurrentCreationItemInfoPackage CreateEmpty() {
			CurrentCreationItemInfoPackage data = new CurrentCreationItemInfoPackage();
			return data;
		}

		/**
		** 返回默认实例（只读）
		*/
		public static CurrentCreationItemInfoPackage DefaultInstance {
			get { return defaultInstance; }
		}

		/// <summary>
		/// This object is shared across all DefaultInstance callers. Adding to its public list
		/// would change it for every one of them.
		/// </summary>
		private static readonly CurrentCreationItemInfoPackage defaultInstance = new CurrentCreationItemInfoPackage ();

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

		public static CurrentCreationItemInfoPackage ParseFrom(byte[] data) {
			CurrentCreationItemInfoPackage obj = CreateInstance ();
			obj.MergeFrom (data);
			return obj;
		}

		public static CurrentCreationItemInfoPackage ParseFrom(Stream input) {
			CurrentCreationItemInfoPackage obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		public static CurrentCreationItemInfoPackage ParseFrom(CodedInputStream input) {
			CurrentCreationItemInfoPackage obj = CreateInstance ();
			obj.MergeFrom (input);
			return obj;
		}

		// - MergeFrom

		public override void MergeFrom(CodedInputStream input) {
			uint tag;
			while (input.ReadTag (out tag)) {
				switch (tag) {
					case 0:
						throw InvalidProtocolBufferException.InvalidTag ();
					default: {
						if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
							return;
						}
						input.SkipField ();
						break;
					}
					// - repeated .CurrentCreationItemInfo CurrentCreationItemInfo = 1
					case 10: {
						// The list field is public and can be set to null from outside, so it is
						// rebuilt before appending.
						if (this.CurrentCreationItemInfo == null)
                        {
                            this.CurrentCreationItemInfo = new System.Collections.Generic.List<CurrentCreationItemInfo>();
                        }
						// Tag 10 is field 1 with the length-delimited wire type. The type name is
						// written in full because, inside this class, the bare name would resolve
						// to the list field. Each entry is parsed by its own MergeFrom.
						input.ReadMessageArray(tag, this.CurrentCreationItemInfo, Msg.CurrentCreationItemInfo.CreateInstance);
						break;
					}
				}
			}
		}

		// - Serialize

		public override void WriteTo(CodedOutputStream output) {
			// An empty list writes nothing, and so does a null list. An entry whose fields are all
			// zero is still written, as a tag followed by a zero length.
			if (this.CurrentCreationItemInfo != null) {
					output.WriteMessageArray(1, this.CurrentCreationItemInfo);
			}
		}

		public override int SerializedSize {
			get { return CalcSerializedSize (); }
		}

		private int CalcSerializedSize() {
			int size = 0;
					if (this.CurrentCreationItemInfo != null) {
						foreach (CurrentCreationItemInfo i in this.CurrentCreationItemInfo) {
							// Each entry costs its tag, its length prefix and its body. For
							// example, an entry with ItemId 5 and Count 2 has a 4-byte body, so it
							// adds 1+1+4, which is 6 bytes.
							size += CodedOutputStream.ComputeMessageSize (1, i);
						}
					}

			return size;
		}

	}
}
