/*
 * Reads a TP pack, held either in a byte array or as a file on disk, and serves its entries
 * through the game's file system interface. Both constructors parse the header table into Files,
 * mapping each entry name to its offset, length and 16-byte hash. Later reads either copy from the
 * array or reopen the pack file and seek to the entry. RogueFileSystem holds a static union of
 * such file systems, which each Init replaces.
 */
using System.IO;
using System;
using System.Collections.Generic;

public class PackFileSystem : Game.IFileSystem
{
    public class FileInfo
    {
        public string Filename;
        public int Position;
        public int Size;
        public Cfs.Hash128 Hash;
    }
    public class RangeInfo
    {
        public string FilePath;
        public int Position;
        public int Size;
    }

    public enum DataType
    {
        Memory,
        File
    }
    public Dictionary<string, FileInfo> Files
    {
        get;
        private set;
    }
    public DataType Type
    {
        get;
        private set;
    }

    public byte[] Data
    {
        get;
        private set;
    }
    public string FilePath
    {
        get;
        private set;
    }


    public PackFileSystem(byte[] data)
    {
        Type = DataType.Memory;
        Data = data;
        using (var s = new MemoryStream(data))
        {
            parseHeader(s);
        }
    }
    public PackFileSystem(string path)
    {
        Type = DataType.File;
        FilePath = path;
        using (var s = File.OpenRead(path))
        {
            parseHeader(s);
        }
    }

    /// <summary>
    /// The layout is the bytes 'T' and 'P', a version byte that must be 1, a 32-bit flags value and
    /// a 32-bit entry count. Each entry then has a one-byte name length, the UTF-8 name, a 32-bit
    /// position, a 32-bit size and a 16-byte hash, with integers read little-endian by
    /// BinaryReader.
    /// </summary>
    private void parseHeader(Stream s)
    {
        BinaryReader r = new BinaryReader(s);
        var magic = r.ReadByte();
        var magic2 = r.ReadByte();
        if (magic != 'T' || magic2 != 'P')
        {
            throw new System.Exception("Invalid TP header");
        }

        var version = r.ReadByte();
        if (version != 1)
        {
            throw new System.Exception(string.Format("Invalid version {0}", version));
        }

        var flags = r.ReadInt32();

        var count = r.ReadInt32();
        if (count < 0)
        {
            throw new System.Exception("Invalid file count " + count);
        }

        // A one-byte length is at most 255, so a 256-byte buffer always holds the name.
        byte[] nameBuffer = new byte[0x100];
        Files = new Dictionary<string, FileInfo>(count);
        for (var i = 0; i < count; i++)
        {
            byte nameLen = r.ReadByte();
            // A short read means the header ended partway through a name.
            if (r.Read(nameBuffer, 0, nameLen) != nameLen)
            {
                throw new Exception("Invalid file size");

            }
            string name = System.Text.Encoding.UTF8.GetString(nameBuffer, 0, nameLen);
            int pos = r.ReadInt32();
            int size = r.ReadInt32();
            byte[] hash = new byte[16];
            r.Read(hash, 0, 16);

            // Add throws on a duplicate name, so a pack with repeated entries fails to load.
            Files.Add(name,
                new FileInfo
                {
                    Filename = name,
                    Position = pos,
                    Size = size,
                    Hash = new Cfs.Hash128(hash, 0, 16)
                });
        }
    }

    public IEnumerable<string> GetFiles()
    {
        return Files.Keys;
    }

    public Game.FileInfo GetFileInfo(string path)
    {
        FileInfo info;
        if (Files.TryGetValue(path, out info))
        {
            return new Game.FileInfo
            {
                Path = info.Filename,
                FileType = Game.FileType.Packed,
                PackFilePath = FilePath,
                Position = info.Position,
                Size = info.Size,
                Hash = info.Hash
            };
        }
        return null;
    }

    public Stream OpenRead(string path)
    {
        // A memory pack returns a stream over a copy of the entry's bytes, or null if the name is
        // absent.
        if (Type == DataType.Memory)
        {
            var bytes = ReadAllBytes(path);
            return bytes != null ? new MemoryStream(bytes) : null;
        }

        FileInfo info;
        if (Files.TryGetValue(path, out info))
        {
            // Each call opens its own file handle and wraps it with the entry size as its limit.
            var s = (Stream)File.OpenRead(FilePath);
            s.Seek(info.Position, SeekOrigin.Begin);
            return new LimitedInputStream(s, info.Size);
        }
        else
        {
            return null;
        }
    }

    public byte[] ReadAllBytes(string path)
    {
        FileInfo info;
        if (Files.TryGetValue(path, out info))
        {
            byte[] buf = new byte[info.Size];
            if (Type == DataType.Memory)
            {
                Array.Copy(Data, info.Position, buf, 0, info.Size);
            }
            else
            {
                using (var s = OpenRead(path))
                {
                    int read = 0, n;
                    // The loop is needed because one Read may return fewer bytes than asked. It
                    // also stops at end of stream, which leaves the rest of buf as zeros.
                    while (read < info.Size && (n = s.Read(buf, read, info.Size - read)) > 0)
                    {
                        read += n;
                    }
                }
            }
            return buf;
        }
        else
        {
            return null;
        }
    }

    public RangeInfo GetRange(string path)
    {
        // Only file-backed packs have a path to report; memory packs throw.
        if (Type != DataType.File)
        {
            throw new NotImplementedException();
        }
        FileInfo info;
        if (Files.TryGetValue(path, out info))
        {
            return new RangeInfo { FilePath = FilePath, Position = info.Position, Size = info.Size };
        }
        return null;
    }

    public bool Exists(string path)
    {
        return (Files.ContainsKey(path));
    }
}

public class RogueFileSystem
{

    public static Game.UnionFileSystem Instance
    {
        get;
        private set;
    }

    /// <summary>
    /// Each call replaces Instance with a new union over the given packs.
    /// </summary>
    public static void Init(Game.IFileSystem[] packs)
    {
        Instance = new Game.UnionFileSystem(packs);
    }
}
