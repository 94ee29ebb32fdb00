/*
 * Exposes one Cfs archive through the game's file system interface. Reads, streams and existence
 * checks pass straight to the wrapped Cfs object, and file info is built from its bucket's file
 * table.
 */
using System.IO;
using System.Collections.Generic;

public class CfsFileSystem : Game.IFileSystem
{
    public static RogueFileSystem Instance
    {
        get;
        private set;
    }

    public Cfs.Cfs Cfs
    {
        get;
        private set;
    }

    public CfsFileSystem(Cfs.Cfs cfs)
    {
        Cfs = cfs;
    }

    public IEnumerable<string> GetFiles()
    {
        return Cfs.Bucket.Files.Keys;
    }

    public Game.FileInfo GetFileInfo(string path)
    {
        Cfs.FileInfo info;
        if (Cfs.Bucket.Files.TryGetValue(path, out info))
        {
            // Entries are reported as plain files starting at position zero, with their original
            // size and hash. The pack path is the local path that Cfs gives for the entry.
            return new Game.FileInfo
            {
                Path = info.Filename,
                FileType = Game.FileType.File,
                PackFilePath = Cfs.LocalPathFromFile(path),
                Position = 0,
                Size = info.OrigSize,
                Hash = info.OrigHash
            };
        }
        return null;
    }

    public byte[] ReadAllBytes(string path)
    {
        return Cfs.GetBytes(path);
    }

    public Stream OpenRead(string path)
    {
        return Cfs.GetStream(path);
    }

    public bool Exists(string path)
    {
        return Cfs.Exists(path);
    }
}
