// Stands in for ToydeaCabinet's Cabinet: a sorted key-value store of byte arrays, kept in memory and written to its storage on Commit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ToydeaCabinet
{
	public partial class Cabinet
	{
		public interface IStorage
		{
			/// Every stored item.
			IEnumerable<KeyValuePair<CabinetKey, byte[]>> Load();

			/// Writes the changes since the last save (a null value deletes its key); all holds every item after them.
			void Save(IReadOnlyDictionary<CabinetKey, byte[]> changes, IReadOnlyDictionary<CabinetKey, byte[]> all);
		}

		readonly IStorage storage_;
		readonly SortedDictionary<CabinetKey, byte[]> items_ = new SortedDictionary<CabinetKey, byte[]>();
		readonly Dictionary<CabinetKey, byte[]> changes_ = new Dictionary<CabinetKey, byte[]>();

		/// Reads every item the storage holds.
		public Cabinet(IStorage storage)
		{
			storage_ = storage;
			foreach (var item in storage.Load()) items_[item.Key] = item.Value;
		}

		/// The items whose keys start with the prefix's stored bits, in key order; a copy, so deleting while walking it is safe.
		public List<KeyValuePair<CabinetKey, byte[]>> GetPrefixed(CabinetKey prefix)
		{
			return items_.Where(item => item.Key.StartsWith(prefix)).ToList();
		}

		public bool TryGet(CabinetKey key, out byte[] value) { return items_.TryGetValue(key, out value); }

		/// Keeps a copy of value; it reaches the storage on Commit.
		public void Set(CabinetKey key, byte[] value)
		{
			if (value == null) throw new ArgumentNullException(nameof(value));
			items_[key] = changes_[key] = (byte[])value.Clone();
		}

		public void Delete(CabinetKey key)
		{
			if (items_.Remove(key)) changes_[key] = null;
		}

		/// Writes the changes since the last Commit to the storage.
		public void Commit()
		{
			if (changes_.Count == 0) return;
			storage_.Save(changes_, items_);
			changes_.Clear();
		}
	}
}
