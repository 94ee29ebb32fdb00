/// <summary>
/// Text files under the persistent data path, through SimpleSaveTextFile.
/// </summary>
public class FileSystemWrapper
{
    /// <summary>
    /// One shared instance. The class holds no state, and every call passes its arguments to
    /// SimpleSaveTextFile unchanged.
    /// </summary>
    public static readonly FileSystemWrapper Instance = new FileSystemWrapper();

    public bool IsExist(string path)
    {
        return SimpleSaveTextFile.CheckFileExistBase(path);
    }

    /// <summary>
    /// Paths are used as given, with nothing joined or checked in this class.
    /// </summary>
    public string LoadString(string path)
    {
        return SimpleSaveTextFile.ReadFileBase(path);
    }

    public void SaveString(string path, string text)
    {
        SimpleSaveTextFile.SaveFileBase(path, text);
    }

    public void Delete(string path)
    {
        SimpleSaveTextFile.DelectFileBase(path);
    }
}
