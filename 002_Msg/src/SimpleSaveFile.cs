/*
 * Keeps a static dictionary of path-to-text entries in memory and persists the whole dictionary as
 * one JSON file under the persistent data path, optionally encrypted, with two small side files
 * recording the format version and whether the main file is encrypted. Callers stock and read
 * entries in memory; StoreSaveData flattens the dictionary through SaveCombie, encrypts it when
 * GameSetting asks, and writes it through SaveFileBase. ReadSaveData reads the side files,
 * migrates the data when the stored version differs, then decrypts and rebuilds the dictionary,
 * replacing whatever was stocked before. Every file call resolves its path through FixFilePath and
 * is counted per path.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;
using UnityEngine.SceneManagement;

/**
シンプルデータ保存ファイル
**/
public enum SimpleDirRoot
{ //使用しない
  /// <summary>
  /// FixFilePath uses an empty prefix for this root, so the path is used exactly as given.
  /// </summary>
  None
  //Windowsだとファイルパス保存先
  //データの永続化を行いたかったんだけど…WEB対応がムフフ<くらい>
, PersistentDataPath
  //ストリーミングアセット…Windows Android WEB共通で利用可能だが書き出し不可＞＜
, StreamingAssetsPath
, TemporaryCachePath
}
/// <summary>
/// Byte writes the raw UTF-8 bytes of the text, Direct uses the text-file helpers of File, and
/// Binary wraps the text in a Hashtable under the key "data" and serializes it with
/// BinaryFormatter.
/// </summary>
public enum SimpleFileActionTypes
{//過去との兼ね合いで Byteだけで良いかと…
 //byte環境なので直使用禁止
  Byte
, //diレクトで関数が読み書きしてくれるよ
  Direct
, //通常使われるらしいよ,配列受け取ってないから使えねぇ
  Binary
}
/// <summary>
/// JsonUtility does not serialize dictionaries, so the pairs are held as two parallel arrays in
/// which index i of SaveKeys belongs to index i of SaveDatas.
/// </summary>
public class SaveCombie
{//保存用
  public string[] SaveKeys;
  public string[] SaveDatas;
  public string SetToJson(System.Collections.Generic.Dictionary<string, string> saveData)
  {
    System.Collections.Generic.List<string> getKeys = new System.Collections.Generic.List<string>();
    System.Collections.Generic.List<string> getDatas = new System.Collections.Generic.List<string>();
    foreach ( System.Collections.Generic.KeyValuePair<string,string> pair in saveData)
    { getKeys.Add(pair.Key);
      getDatas.Add(pair.Value);
    }
    SaveKeys = getKeys.ToArray();
    SaveDatas = getDatas.ToArray();
    // Serializes the two public arrays, so a dictionary {"a":"1"} becomes
    // {"SaveKeys":["a"],"SaveDatas":["1"]}.
    return JsonUtility.ToJson(this);
  }
  public System.Collections.Generic.Dictionary<string, string> MakeData()
  {
    System.Collections.Generic.Dictionary<string, string> retDic = new System.Collections.Generic.Dictionary<string, string>();
    // Walks SaveKeys by index, so SaveDatas must be at least as long; a repeated key makes
    // Dictionary.Add throw.
    for( int i=0 ; i< SaveKeys.Length ; i++ )
    { retDic.Add(SaveKeys[i],SaveDatas[i]);
    }
    return retDic;
  }
}
public class SimpleSaveTextFile : MonoBehaviour
{ /// <summary>
/// 通常時はメモリに保管せずに保存する
/// Editorで呼び出されてるっぽいデバッグ時、編集したScriptableObjectを保存するときにオンにするとキャッシュ読んじゃって保存できないので一時的に強制的にキャッシュレス
/// </summary>
public static bool SKIP_CACHE_SAVER { get { return (DataDownloader.ForceUpdateGoogleData || DataDownloader.UpdateEditedDataOnly); } }
/// <summary>
/// Every entry here is written into the main save file by StoreSaveData, and ReadSaveData replaces
/// the dictionary wholesale.
/// </summary>
public static Dictionary<string,string> saveDataCatcher = new Dictionary<string, string>();
/// <summary>
/// Keyed by the path as passed in, before FixFilePath resolves it; these counters are only read by
/// ShowPathSaveLoadCount.
/// </summary>
private static System.Collections.Generic.Dictionary<string,int> pathSaveCountDic = new System.Collections.Generic.Dictionary<string, int>();
private static System.Collections.Generic.Dictionary<string,int> pathLoadCountDic = new System.Collections.Generic.Dictionary<string, int>();
/// <summary>
/// ReadSaveData compares this as a string with the version file's contents, so changing the number
/// starts a migration on the next read.
/// </summary>
public static int SIMPLE_SAVEFILE_VERSION = 2;//バージョンアップ発生するときにはここ数字変更するんで
/// <summary>
/// Mirrors the "1" or "0" stored in the encrypt state file, and decides whether loaded data gets
/// decrypted.
/// </summary>
public static bool SIMPLE_SAVEFILE_ENCRYPT_STATE = false;//暗号化されたかどうか
#region 
//============================
//メモリに保管されたデータがあるかどうかを返す。
public static bool CheckStockTextExists(string path,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath)
{ if(saveDataCatcher.ContainsKey(path) && !SKIP_CACHE_SAVER)
  { return true;
  }
  // False also whenever SKIP_CACHE_SAVER is on, even if the key is present.
  return false;
}
/// <summary>
/// These names are joined to the persistent data path when files are saved or read.
/// </summary>
public static string storeFileName = "DraSaveData.dat";
private static string systemVersionFilePath = "simpleSaveFileSystemVersion.dat";
private static string systemEncryptStateFilePath = "systemEncryptStateFilePath.dat";
/// <summary>
/// 初めてで暗号化セーブデータなければつくるし～
/// </summary>
public static void StoreSaveData()
{ string debugKeyList = "";
  foreach( string prmKey in saveDataCatcher.Keys )
  { if( !prmKey.Contains("StreamingAssets") )
    {debugKeyList += prmKey + ",";}
  }
  SaveCombie convertTarget = new SaveCombie();
  // The whole in-memory dictionary is flattened into one JSON string before any encryption.
  string preSaveText = convertTarget.SetToJson(saveDataCatcher);
  //バージョンの違いで判定すべきところだけど、そういうふうにif文入れると古いセーブ救済できなくなっるしなぁ…
  if(SIMPLE_SAVEFILE_VERSION >= 2)
  { //バージョン2以上
    //強制暗号化オンならば
    if(GameSetting.UseEncodeSaveData)
    { preSaveText = DraEncoder.Encrypt(preSaveText);
      //初スイッチオンなら暗号化ファイルに状態書き込み
      if( !SIMPLE_SAVEFILE_ENCRYPT_STATE )
      { SIMPLE_SAVEFILE_ENCRYPT_STATE = true;
        // The state file is only rewritten when the mode changes; Convert.ToInt32(true) gives 1,
        // so it holds "1".
        SaveFileBase(systemEncryptStateFilePath,string.Format("{0}",System.Convert.ToInt32(SIMPLE_SAVEFILE_ENCRYPT_STATE)),SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
      }
    }
    //強制暗号化オフならば
    else
    { //初スイッチオフなら平文ファイルのまま保存する
      // Turning encryption off writes "0", so the next ReadSaveData treats the main file as plain
      // JSON.
      if( SIMPLE_SAVEFILE_ENCRYPT_STATE )
      { SIMPLE_SAVEFILE_ENCRYPT_STATE = false;
        SaveFileBase(systemEncryptStateFilePath,string.Format("{0}",System.Convert.ToInt32(SIMPLE_SAVEFILE_ENCRYPT_STATE)),SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
      }
    }
  }
  //永続化セーブデータあるならば保存
  //なければ新規に永続セーブデータとその保管場所を作るわけだ³（なんていえるかもしれない）
  SaveFileBase(storeFileName,preSaveText,SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
}
/// <summary>
/// セーブデータを読み込み、バージョンが違えば移行して保存し直す
/// </summary>
public static void ReadSaveData()
{
  // A missing version file reads as "", which never equals the current version, so first runs and
  // older saves take the migration branch.
  string nowVersion = ReadFileBase(systemVersionFilePath,SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
  string systemEncryptStateText = "0";
  if(SIMPLE_SAVEFILE_VERSION >= 2)
  { systemEncryptStateText = ReadFileBase(systemEncryptStateFilePath,SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
    // Any content other than "1", including "" for a missing file, means the main file is taken as
    // plain text.
    if( systemEncryptStateText != null && systemEncryptStateText == "1" )
    { SIMPLE_SAVEFILE_ENCRYPT_STATE = true;
    }
    else
    { SIMPLE_SAVEFILE_ENCRYPT_STATE = false;
    }
  }
  //ちがう読みかたをしなければならない
  string gotData = "";
  //引数は最新のやつ使いますか？
  void LoadRawData(bool useNew)
  {
    // The current layout is always read as raw bytes, while the migration path picks the reader
    // for the version being migrated, with version 1 read through BinaryFormatter.
    if( useNew )
    {//最新だよ！
      gotData = ReadFileBase(storeFileName,SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
    }
    else
    { switch(SIMPLE_SAVEFILE_VERSION)
      {
        case 1:
        gotData = ReadFileBase(storeFileName,SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Binary);
        break;
        case 2:
        gotData = ReadFileBase(storeFileName,SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
        break;
      }
    }
  }
  // Decryption depends only on the flag, so the flag has to match the file's real state when this
  // runs.
  void DecryptRawData()
  {//暗号化ずみファイルは復号する！
    if(SIMPLE_SAVEFILE_ENCRYPT_STATE)
    { gotData = DraEncoder.Decrypt(gotData);
    }
  }
  void CheckAndConvertRawData()
  {//復号したデータをJsonだと認識してやれ！
    // ReadFileBase returns "" for a missing file, which lands here as a new empty dictionary.
    if( gotData.Length > 0 )
    {
      SaveCombie parsedSaveCombie = JsonUtility.FromJson<SaveCombie>(gotData);
      saveDataCatcher = parsedSaveCombie.MakeData();
    }
    else
    { //新規であるぞ？（新規だよ）
      saveDataCatcher = new Dictionary<string, string>();
    }
  }
  //はたして次のバージョンに合わせてできるか…
  if( nowVersion != SIMPLE_SAVEFILE_VERSION.ToString() )
  { //セーブデータ更新
    // With version 2, encryption requested and a state file saying "0", the flag turns on, the
    // text is parsed as plain JSON, and StoreSaveData writes it back encrypted.
    switch( SIMPLE_SAVEFILE_VERSION )
    {
      case 1://平文バイナリ
      LoadRawData(false);
      CheckAndConvertRawData();
      // Version 1 data is read in the BinaryFormatter format and at once rewritten through
      // StoreSaveData in the current form.
      StoreSaveData();
      break;
      case 2://固定プラス暗号化オプション
      bool dirtySaveData = false;
      LoadRawData(false);
      if(GameSetting.UseEncodeSaveData)
      { if(!SIMPLE_SAVEFILE_ENCRYPT_STATE)
        { SIMPLE_SAVEFILE_ENCRYPT_STATE = true;
          dirtySaveData = true;
        }
        else
        { DecryptRawData();
        }
      }
      else
      { if( SIMPLE_SAVEFILE_ENCRYPT_STATE )
        { SIMPLE_SAVEFILE_ENCRYPT_STATE = false;
          DecryptRawData();//平文でかまない
          dirtySaveData = true;
        }
      }
      CheckAndConvertRawData();
      if(dirtySaveData)
      { StoreSaveData();//モードの違いを岩臭する!（白州弁）
      }
      //暗号化モード更新
      SaveFileBase(systemEncryptStateFilePath,string.Format("{0}",System.Convert.ToInt32(SIMPLE_SAVEFILE_ENCRYPT_STATE)),SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
      break;
    }
    //保存ファイル更新
    SaveFileBase(systemVersionFilePath,SIMPLE_SAVEFILE_VERSION.ToString(),SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
  }
  else
  {//とまあ平静すと！
    // The version matches, so the file is read as raw bytes, decrypted if the flag says so, and
    // parsed.
    LoadRawData(true);
    DecryptRawData();
    CheckAndConvertRawData();
  }
}
//======OPERATE FILE============
public static bool CheckFileExistBase(string path,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath)
{ string fixedPath = FixFilePath(path,baseDir);
  return File.Exists(fixedPath);
}
/// <summary>
/// Counts the save under the unresolved path, then writes the text as UTF-8.
/// </summary>
public static void SaveFileBase(string path,string text,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes actionType = SimpleFileActionTypes.Byte)
{ string savePath = FixFilePath(path,baseDir);
  if( pathSaveCountDic.ContainsKey(path) )
  {pathSaveCountDic[path]++;}
  else
  { pathSaveCountDic.Add(path,1);
  }
  Debug.Log("=== Do SAVING ===");
  Debug.Log("savePath:`" + savePath + "` path:`" + path+"`");
  //バイナリにシリアライズされるJsonテキストの特性を生かしてやろう
  byte[] data = System.Text.Encoding.UTF8.GetBytes( text );
  void SaveUseByte()
  { //MONO＆WEB対応
    // FileMode.Create truncates any existing file, and BinaryWriter.Write(byte[]) adds no length
    // prefix, so the bytes on disk are exactly the UTF-8 text.
    using( FileStream fs = new FileStream(savePath, FileMode.Create, FileAccess.Write ) )
    { using( BinaryWriter writer = new BinaryWriter( fs ) )
      { writer.Write( data ); //データを書き込み
      }
    }
  }
  void SaveUseBinary()
  {
    Hashtable hash = new Hashtable();
    hash.Add("data",text);
    using( FileStream fs = new FileStream(savePath, FileMode.Create, FileAccess.Write ) )
    { new BinaryFormatter().Serialize(fs, hash);
    }
  }
  //セーブデータ格納するディレクトリを作ろう
  Directory.CreateDirectory(Path.GetDirectoryName(savePath));
  // The containing directory is created first, so a first save on a fresh install has somewhere to
  // write.
  if( !File.Exists(savePath) )
  { //データ保存パスにファイルないので生成する
    switch(actionType)
    { case SimpleFileActionTypes.Byte:
      SaveUseByte();
      break;
      case SimpleFileActionTypes.Direct:
      using (StreamWriter streamWriter = File.CreateText(savePath))
      { streamWriter.Write(text);
      }
      break;
      case SimpleFileActionTypes.Binary:
      SaveUseBinary();
      break;
    }
  }
  else
  { //データ保存パスにファイルあった⚪セーブデータ消す
    // savePath is already absolute, and Path.Combine returns a rooted second argument unchanged,
    // so the delete still targets the same file.
    DelectFileBase(savePath,baseDir);
    switch(actionType)
    { case SimpleFileActionTypes.Byte:
      SaveUseByte();
      break;
      case SimpleFileActionTypes.Direct:
      File.WriteAllText(savePath, text);
      break;
      case SimpleFileActionTypes.Binary:
      SaveUseBinary();
      break;
    }
  }
  { Debug.Log(string.Format("File Output Location => {0}",savePath));
  }
}
/// <summary>
/// ファイルのテキストデータを読み込む
/// </summary>
/// <returns>成功で文字列，脱失で空文字列</returns>
public static string ReadFileBase(string path,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes actionType = SimpleFileActionTypes.Byte)
{ string targetFile = FixFilePath(path,baseDir);
  // Callers treat "" as "no file"; an existing but empty file gives the same result.
  string retStr ="";
  if( pathLoadCountDic.ContainsKey(path) )
  {pathLoadCountDic[path]++;}
  else
  { pathLoadCountDic.Add(path,1);
  }
  if( !File.Exists(targetFile) )
  { return "";
  }
  else
  { switch(actionType)
    { case SimpleFileActionTypes.Byte:
        using(FileStream fileStream = new FileStream(targetFile, FileMode.Open, FileAccess.Read))
        { int dataLength = (int)fileStream.Length;
          byte[] data = new byte[dataLength];
          int offset = dataLength;
          int c;
          int readPosition = 0;
          while( offset > 0 )
          { c = fileStream.Read(data, readPosition, Mathf.Min(1024, offset));
            readPosition += c;
            offset -= c;
          }
          // Decodes with UTF-8, which matches how SaveUseByte encoded the text.
          retStr = System.Text.Encoding.UTF8.GetString( data );
        }
      break;
      case SimpleFileActionTypes.Direct:
        retStr = File.ReadAllText(targetFile);
      break;
      case SimpleFileActionTypes.Binary:
        using (FileStream fileStream = new FileStream(targetFile, FileMode.Open, FileAccess.Read))
        { Hashtable loaded = (Hashtable)new BinaryFormatter().Deserialize(fileStream);
          retStr = (string)loaded["data"];
        }
      break;
    }
    return retStr;
  }
}
/// <summary>
/// Deletes only if the resolved file exists and logs either outcome, so a missing file is not an
/// error.
/// </summary>
public static void DelectFileBase(string path,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath)
{ string targetFile = FixFilePath(path,baseDir);
  if( CheckFileExistBase(path,baseDir) )
  { File.Delete(targetFile);
    Debug.Log("File Removed:" + targetFile);
  }
  else
  { Debug.Log("Not Found File at:" + targetFile);
  }
}
//=================================
//メモリに停滞させる
public static void StockTextInMemory(string path,string text,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes actionType = SimpleFileActionTypes.Byte)
{ if(!SKIP_CACHE_SAVER)
  { if( !saveDataCatcher.ContainsKey(path) )
    { saveDataCatcher.Add(path,text);
    }
    else
    { saveDataCatcher[path] = text;
    }
  }
}
/// <summary>
/// Returns "" both for a missing key and when the cache is skipped, so CheckStockTextExists is
/// needed to tell absence from stored empty text.
/// </summary>
public static string ReadTextFromMemory(string path,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes actionType = SimpleFileActionTypes.Byte)
{ string mainText = "";
  if(saveDataCatcher.ContainsKey(path) && !SKIP_CACHE_SAVER)
  { return saveDataCatcher[path];
  }
  return mainText;
}
public static void ShowPathSaveLoadCount()
{
  Debug.Log("===Save Count===");
  foreach(KeyValuePair<string,int> pair in pathSaveCountDic )
  { Debug.Log(pair.Key + " : " + pair.Value.ToString());
  }
  Debug.Log("===Load Count===");
  foreach(KeyValuePair<string,int> pair in pathLoadCountDic )
  { Debug.Log(pair.Key + " : " + pair.Value.ToString());
  }
}
public static void ResetLoadAndSaveCount()
{
  pathSaveCountDic.Clear();
  pathLoadCountDic.Clear();
}
public static void DeleteStockText(string path,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath)
{ if(saveDataCatcher.ContainsKey(path) && !SKIP_CACHE_SAVER)
  { saveDataCatcher.Remove(path);
  }
}
public static void DeleteDir(string dir,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath)
{ string targetDir = FixFilePath(dir,baseDir);
  // Directory.GetFiles and GetDirectories return full paths, and FixFilePath leaves rooted paths
  // unchanged, so the recursive calls still reach the right child folders.
  if (Directory.Exists(targetDir))
  { // ディレクトリ配下のファイル，ディレクトリを取得して
    string[] files = Directory.GetFiles(targetDir);
    string[] dirs = Directory.GetDirectories(targetDir);

    // ファイルをすべて削除
    foreach (string file in files)
    { // 読み取り専用属性の場合，削除できないので読み取り属性を外す
      // Clearing read-only attributes lets File.Delete succeed, and once everything below is
      // removed the folder is empty enough for a non-recursive Directory.Delete.
      File.SetAttributes(file, FileAttributes.Normal);
      File.Delete(file);
    }

    // 子ディレクトリは再帰で削除
    foreach (string childDir in dirs)
    { DeleteDir(childDir,SimpleDirRoot.PersistentDataPath);
    }
    // ディレクトリに何もなくなったら削除
    Directory.Delete(targetDir, false);
  }
}
/// <summary>
/// Joins the chosen platform folder with the path, so "DraSaveData.dat" under PersistentDataPath
/// resolves to Application.persistentDataPath followed by that name, while an already rooted path
/// comes back unchanged.
/// </summary>
public static string FixFilePath(string path,SimpleDirRoot baseDir = SimpleDirRoot.PersistentDataPath)
{ string flontDir = "";
  switch( baseDir )
  {
    case SimpleDirRoot.None:
    flontDir = "";
    break;
    case SimpleDirRoot.PersistentDataPath:
    flontDir = Application.persistentDataPath;
    break;
    case SimpleDirRoot.StreamingAssetsPath:
    flontDir = Application.streamingAssetsPath;
    break;
    case SimpleDirRoot.TemporaryCachePath:
    flontDir = Application.temporaryCachePath;
    break;
    default:
    break;
  }
  return Path.Combine(flontDir,path);
}
#endregion
}
