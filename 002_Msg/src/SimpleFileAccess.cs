using System.IO;

/// <summary>
/// Files by their own path, such as the old save files the debug menu reads and deletes.
/// </summary>
public static class SimpleFileAccess
{
    public static bool IsExist(string path)
    {
        return File.Exists(path);
    }

    public static void Delete(string path)
    {
        File.Delete(path);
    }
}
