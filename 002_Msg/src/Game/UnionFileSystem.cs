/*
 * Presents several IFileSystem instances as one and records where a stored file lives through
 * FileInfo. Lookup by path probes members in array order via Exists, so an earlier member shadows
 * the same path in later ones; GetFiles instead merges every member's listing and drops duplicate
 * names.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Game
{
    public class FileInfo
    {
		public string Path;
		public Cfs.Hash128 Hash;
		public FileType FileType;
		public string PackFilePath;
		public int Position;
		public int Size;
		/// <summary>
		/// Packed entries count as blocks, so IsBlock holds for Block or Packed and IsFile only for
		/// File.
		/// </summary>
		public bool IsBlock => FileType == FileType.Block || FileType == FileType.Packed;
		public bool IsFile => FileType == FileType.File;
	}

	public static class IFileSystemExtension
    {
		public static string ReadAllText(this IFileSystem fs, string path)
        {
			return new StreamReader(fs.OpenRead(path)).ReadToEnd();
        }
    }

	/// <summary>
	/// Several file systems as one: a path is answered by the first that has it.
	/// </summary>
	public class UnionFileSystem : IFileSystem
	{
		public IFileSystem[] FileSystems { get; private set; }

		public UnionFileSystem(IFileSystem[] fileSystems)
		{
			FileSystems = fileSystems;
		}

		private IFileSystem find(string path)
		{
			return FileSystems.FirstOrDefault(fs => fs.Exists(path));
		}

		public IEnumerable<string> GetFiles()
		{
			return FileSystems.SelectMany(fs => fs.GetFiles()).Distinct();
		}

		public FileInfo GetFileInfo(string path)
		{
			// These lookups return null when no member has the path, rather than throwing.
			return find(path)?.GetFileInfo(path);
		}

		public Stream OpenRead(string path)
		{
			return find(path)?.OpenRead(path);
		}

		public byte[] ReadAllBytes(string path)
		{
			return find(path)?.ReadAllBytes(path);
		}

		public bool Exists(string path)
		{
			return find(path) != null;
		}
	}
}
