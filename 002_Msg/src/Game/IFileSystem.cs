/*
 * Path-based file access that can list files, check existence, read metadata, or read contents as
 * a stream or as bytes.
 */
using System.Collections.Generic;
using System.IO;

namespace Game
{
	public interface IFileSystem
	{
		IEnumerable<string> GetFiles();

		FileInfo GetFileInfo(string path);

		Stream OpenRead(string path);

		byte[] ReadAllBytes(string path);

		bool Exists(string path);
	}
}
