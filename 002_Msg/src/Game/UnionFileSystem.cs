using System.IO;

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
		/// Both Block and Packed count as blocks. A FileInfo is never both IsBlock and IsFile.
		/// </summary>
		public bool IsBlock => FileType == FileType.Block || FileType == FileType.Packed;
		public bool IsFile => FileType == FileType.File;
	}

	public static class IFileSystemExtension
    {
		public static string ReadAllText(this IFileSystem fs, string path)
        {
			// StreamReader applies its default UTF-8 decoding and honours a byte-order mark if the
			// file has one.
			return new StreamReader(fs.OpenRead(path)).ReadToEnd();
        }
    }
}
