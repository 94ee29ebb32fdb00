// Stands in for ToydeaCabinet's Cabinet.FileStorage: a cabinet kept in one file as a log of changes, rewritten whole when it grows.
using System;
using System.Collections.Generic;
using System.IO;

namespace ToydeaCabinet
{
	public partial class Cabinet
	{
		/// The file holds records: key (8 bytes), length (4 bytes, -1 for a deletion), value. Each Commit appends its changes;
		/// once the file is past compactSize and past compactRatio times the size its live items need, it is rewritten
		/// with those items only, through a temporary file. A record cut short by a crash is dropped on load.
		public class FileStorage : IStorage
		{
			const int RecordHead = 12;

			readonly string path_;
			readonly int compactSize_;
			readonly int bufferSize_;
			readonly float compactRatio_;
			readonly bool flushToDisk_;
			long length_ = -1;	// bytes of whole records in the file; -1 until loaded

			public FileStorage(string path, int compactSize, int bufferSize, float compactRatio, bool flushToDisk)
			{
				path_ = path;
				compactSize_ = compactSize;
				bufferSize_ = bufferSize;
				compactRatio_ = compactRatio;
				flushToDisk_ = flushToDisk;
			}

			public IEnumerable<KeyValuePair<CabinetKey, byte[]>> Load()
			{
				var items = new Dictionary<CabinetKey, byte[]>();
				length_ = 0;
				if (!File.Exists(path_)) return items;
				using (var reader = new BinaryReader(new FileStream(path_, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize_)))
				{
					var size = reader.BaseStream.Length;
					while (size - length_ >= RecordHead)
					{
						var key = CabinetKey.FromBits(reader.ReadUInt64());
						var count = reader.ReadInt32();
						if (count < -1 || count > size - length_ - RecordHead) break;
						if (count < 0) items.Remove(key);
						else items[key] = reader.ReadBytes(count);
						length_ += RecordHead + Math.Max(count, 0);
					}
				}
				return items;
			}

			public void Save(IReadOnlyDictionary<CabinetKey, byte[]> changes, IReadOnlyDictionary<CabinetKey, byte[]> all)
			{
				if (length_ < 0) Load();
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path_)));
				long live = 0;
				foreach (var item in all) live += RecordHead + item.Value.Length;
				long grown = length_;
				foreach (var item in changes) grown += RecordHead + (item.Value == null ? 0 : item.Value.Length);
				if (grown > compactSize_ && grown > compactRatio_ * live)
				{
					var temp = path_ + ".tmp";
					length_ = Write(temp, FileMode.Create, all);
					File.Move(temp, path_, true);
				}
				else
				{
					length_ = Write(path_, FileMode.OpenOrCreate, changes);
				}
			}

			long Write(string path, FileMode mode, IReadOnlyDictionary<CabinetKey, byte[]> items)
			{
				using (var stream = new FileStream(path, mode, FileAccess.Write, FileShare.None, bufferSize_))
				using (var writer = new BinaryWriter(stream))
				{
					if (mode == FileMode.OpenOrCreate)
					{
						stream.SetLength(length_);
						stream.Position = length_;
					}
					foreach (var item in items)
					{
						writer.Write(item.Key.Bits);
						writer.Write(item.Value == null ? -1 : item.Value.Length);
						if (item.Value != null) writer.Write(item.Value);
					}
					writer.Flush();
					stream.Flush(flushToDisk_);
					return stream.Length;
				}
			}
		}
	}
}
