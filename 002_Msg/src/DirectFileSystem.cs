/*
 * Serves files straight from a base directory on disk, implementing Game.IFileSystem without any
 * pack. Each path argument is joined to the base directory with Path.Combine and then passed to
 * System.IO. GetFileInfo reports that joined local path as both the pack path and the path, at
 * position zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// 直接ファイルを見に行くようにしたファイルシステム
/// ディレクトリはDataManager.RootDirectory と編集ツール側の出力設定でそろえてください。
/// </summary>
public class DirectFileSystem : Game.IFileSystem
{
    private string m_baseDir;

    public DirectFileSystem(string baseDir)
    {
        m_baseDir = baseDir;
    }

    public bool Exists(string path)
    {
        return File.Exists(Path.Combine(m_baseDir, path));
    }

    public Game.FileInfo GetFileInfo(string path)
    {
        string localpath = Path.Combine(m_baseDir, path);

        return new Game.FileInfo
        {
            PackFilePath = localpath,
            Path = localpath,
            FileType = Game.FileType.File,
            Position = 0
        };
    }

    public IEnumerable<string> GetFiles()
    {
        // Returns full paths that include the base directory, searching all subdirectories, with
        // backslashes turned into forward slashes.
        return Directory.EnumerateFiles(m_baseDir, "*", System.IO.SearchOption.AllDirectories)
                        .Select(v => v.Replace("\\", "/"));
    }

    public Stream OpenRead(string path)
    {
        return File.OpenRead(Path.Combine(m_baseDir, path));
    }

    public byte[] ReadAllBytes(string path)
    {
        return File.ReadAllBytes(Path.Combine(m_baseDir, path));
    }
}
