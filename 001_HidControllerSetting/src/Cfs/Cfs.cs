using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Cfs {
	/// <summary>
	/// A local copy of the content server: the merged bucket index, and the files under LocalRoot by
	/// their names, as the server sent them.
	/// </summary>
	public class Cfs {
		public readonly string LocalRoot;
		public readonly Uri BaseUrl;
		public readonly string[] BucketHashes;
		public Bucket Bucket = new Bucket();
		public Predicate<string> Filter;

		public Cfs(string localRoot, Uri baseUrl, string[] bucketHashes) {
			LocalRoot = localRoot;
			BaseUrl = baseUrl;
			BucketHashes = bucketHashes;
		}

		public string LocalPathFromFile(string filename) {
			return Path.Combine(LocalRoot, filename);
		}

		public bool Exists(string filename) {
			return Bucket.Files.ContainsKey(filename) && File.Exists(LocalPathFromFile(filename));
		}

		/// <summary>
		/// The local file is there with the size and hash the index gives it.
		/// </summary>
		public bool IsLatest(FileInfo info) {
			var path = LocalPathFromFile(info.Filename);
			if (!File.Exists(path) || new System.IO.FileInfo(path).Length != info.Size) {
				return false;
			}
			using (var md5 = MD5.Create())
			using (var s = File.OpenRead(path)) {
				return new Hash128(md5.ComputeHash(s), 0, 16) == info.Hash;
			}
		}

		public Stream GetStream(string filename) {
			FileInfo info;
			if (!Bucket.Files.TryGetValue(filename, out info)) {
				return null;
			}
			if (info.Attr.HasFlag(ContentAttr.Crypted)) {
				throw new NotSupportedException("crypted content: " + filename);
			}
			Stream s = File.OpenRead(LocalPathFromFile(filename));
			if (info.Attr.HasFlag(ContentAttr.Compressed)) {
				s = new GZipStream(s, CompressionMode.Decompress);
			}
			return s;
		}

		public byte[] GetBytes(string filename) {
			using (var s = GetStream(filename)) {
				if (s == null) {
					return null;
				}
				var ms = new MemoryStream();
				s.CopyTo(ms);
				return ms.ToArray();
			}
		}
	}
}
