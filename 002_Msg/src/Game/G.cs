/*
 * Holds master data tables in static lists read from .pb files in FileSystem, plus id-keyed
 * indexes for lookup. LoadAll runs each table's loader, which passes the table name to
 * LoadPbFiles. That method maps file names to table names once, reads every matching file into a
 * shared buffer and parses it into records. Each loader then wraps its list as read-only and, for
 * all tables but DebugMenuInfo and SpRemoteDebug, builds an id dictionary that the FindXById
 * methods query. UnloadAll drops the lists and wrappers, and FileSystem must be assigned before
 * the first load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Master;
using System.Text.RegularExpressions;

namespace Game
{
	public class G
	{
		/// <summary>
		/// Source of both the file listing and the file contents for LoadPbFiles; a load while it
		/// is still null throws on the first GetFiles call.
		/// </summary>
		public static UnionFileSystem FileSystem = null;

		/// <summary>
		/// One buffer, 1 MiB (1048576 bytes) at first, is shared by every load. Each file is read
		/// into it until the stream ends, and the buffer grows when a file does not fit.
		/// </summary>
		private static byte[] buf_ = new byte[1024 * 1024];

		/// <summary>
		/// Table name to file paths, filled on the first LoadPbFiles call and never reset, not even
		/// by UnloadAll, so files that appear later are not picked up.
		/// </summary>
		private static Dictionary<string, string[]> filenameDict_;

		#region DebugMenuInfo 管理

		/// <summary>
		/// Replaced wholesale by each load, so a reference taken earlier keeps pointing at the old
		/// list.
		/// </summary>
		public static List<DebugMenuInfo> DebugMenuInfos_ = new List<DebugMenuInfo>();
		private static ReadOnlyCollection<DebugMenuInfo> readOnlyDebugMenuInfos_;
		/// <summary>
		/// Null until loadDebugMenuInfo runs and again after unload, even though the backing field
		/// starts as an empty list.
		/// </summary>
		public static ReadOnlyCollection<DebugMenuInfo> DebugMenuInfos {
			get { return readOnlyDebugMenuInfos_; }
		}

		private static void loadDebugMenuInfo ()
		{
			DebugMenuInfos_ = LoadPbFiles( DebugMenuInfo.CreateInstance, "DebugMenuInfo" );
			readOnlyDebugMenuInfos_ = DebugMenuInfos_.AsReadOnly();
		}

		private static void unloadDebugMenuInfo ()
		{
			DebugMenuInfos_ = null;
			readOnlyDebugMenuInfos_ = null;
		}

		#endregion

		#region SpRemoteDebug 管理

		public static List<SpRemoteDebug> SpRemoteDebugs_ = new List<SpRemoteDebug>();
		private static ReadOnlyCollection<SpRemoteDebug> readOnlySpRemoteDebugs_;
		public static ReadOnlyCollection<SpRemoteDebug> SpRemoteDebugs {
			get { return readOnlySpRemoteDebugs_; }
		}

		private static void loadSpRemoteDebug ()
		{
			SpRemoteDebugs_ = LoadPbFiles( SpRemoteDebug.CreateInstance, "SpRemoteDebug" );
			readOnlySpRemoteDebugs_ = SpRemoteDebugs_.AsReadOnly();
		}

		private static void unloadSpRemoteDebug ()
		{
			SpRemoteDebugs_ = null;
			readOnlySpRemoteDebugs_ = null;
		}

		#endregion

		#region Character 管理

		public static List<Character> Characters_ = new List<Character>();
		/// <summary>
		/// Rebuilt from scratch on every load; unloadCharacter leaves it untouched, so
		/// FindCharacterById keeps answering from the last load.
		/// </summary>
		private static Dictionary<int,Character> CharacterById_ = new Dictionary<int, Character>();
		private static ReadOnlyCollection<Character> readOnlyCharacters_;
		public static ReadOnlyCollection<Character> Characters {
			get { return readOnlyCharacters_; }
		}


		/// <summary>
		/// DebuggerNonUserCode lets a debugger using Just My Code step over this lookup. A hit
		/// returns the record; a miss throws when errorIfNotFound is true and returns null
		/// otherwise.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public static Character FindCharacterById (int key_, bool errorIfNotFound = true)
		{
			Character ret;
			if( CharacterById_.TryGetValue(key_, out ret) ){
				return ret;
			}else if( errorIfNotFound ){
				throw new Exception("Character が見つかりません。 Id = " + key_);
			}
			return null;
		}

		private static void loadCharacter ()
		{
			Characters_ = LoadPbFiles(Character.CreateInstance, "Character");
			readOnlyCharacters_ = Characters_.AsReadOnly();
			CharacterById_ = new Dictionary<int, Character>();
			// Iterates the read-only wrapper just assigned, so it sees exactly the records
			// LoadPbFiles returned, in file order.
			for( int i = 0, iend = Characters.Count; i < iend; ++i){
				var v = Characters[i];
				// A duplicate Id is logged, and the Add below then throws ArgumentException for
				// the same key, so the load stops at the first repeat.
				if( CharacterById_.ContainsKey(v.Id) ){
					Logger.Error("Idがかぶっています, Type=Character, ID=" + v.Id);
				}
				CharacterById_.Add(v.Id, v);
			}
		}

		private static void unloadCharacter ()
		{
			Characters_ = null;
			readOnlyCharacters_ = null;
		}

		#endregion

		#region CharacterGallery 管理

		/// <summary>
		/// The wrapper in CharacterGalleries rejects Add and Remove, while this public field
		/// exposes the modifiable list itself.
		/// </summary>
		public static List<CharacterGallery> CharacterGalleries_ = new List<CharacterGallery>();
		private static Dictionary<int,CharacterGallery> CharacterGalleryById_ = new Dictionary<int, CharacterGallery>();
		private static ReadOnlyCollection<CharacterGallery> readOnlyCharacterGalleries_;
		public static ReadOnlyCollection<CharacterGallery> CharacterGalleries {
			get { return readOnlyCharacterGalleries_; }
		}


		[System.Diagnostics.DebuggerNonUserCode]
		public static CharacterGallery FindCharacterGalleryById (int key_, bool errorIfNotFound = true)
		{
			CharacterGallery ret;
			if( CharacterGalleryById_.TryGetValue(key_, out ret) ){
				return ret;
			}else if( errorIfNotFound ){
				throw new Exception("CharacterGallery が見つかりません。 Id = " + key_);
			}
			return null;
		}

		private static void loadCharacterGallery ()
		{
			CharacterGalleries_ = LoadPbFiles(CharacterGallery.CreateInstance, "CharacterGallery");
			readOnlyCharacterGalleries_ = CharacterGalleries_.AsReadOnly();
			CharacterGalleryById_ = new Dictionary<int, CharacterGallery>();
			// Ids need be unique only within this table; each table has its own dictionary, so the
			// same number in Character causes no conflict.
			for( int i = 0, iend = CharacterGalleries.Count; i < iend; ++i){
				var v = CharacterGalleries[i];
				if( CharacterGalleryById_.ContainsKey(v.Id) ){
					Logger.Error("Idがかぶっています, Type=CharacterGallery, ID=" + v.Id);
				}
				CharacterGalleryById_.Add(v.Id, v);
			}
		}

		private static void unloadCharacterGallery ()
		{
			CharacterGalleries_ = null;
			readOnlyCharacterGalleries_ = null;
		}

		#endregion

		#region CharacterGalleryMessage 管理

		public static List<CharacterGalleryMessage> CharacterGalleryMessages_ = new List<CharacterGalleryMessage>();
		private static Dictionary<int,CharacterGalleryMessage> CharacterGalleryMessageById_ = new Dictionary<int, CharacterGalleryMessage>();
		private static ReadOnlyCollection<CharacterGalleryMessage> readOnlyCharacterGalleryMessages_;
		public static ReadOnlyCollection<CharacterGalleryMessage> CharacterGalleryMessages {
			get { return readOnlyCharacterGalleryMessages_; }
		}


		[System.Diagnostics.DebuggerNonUserCode]
		public static CharacterGalleryMessage FindCharacterGalleryMessageById (int key_, bool errorIfNotFound = true)
		{
			CharacterGalleryMessage ret;
			if( CharacterGalleryMessageById_.TryGetValue(key_, out ret) ){
				return ret;
			}else if( errorIfNotFound ){
				throw new Exception("CharacterGalleryMessage が見つかりません。 Id = " + key_);
			}
			return null;
		}

		private static void loadCharacterGalleryMessage ()
		{
			CharacterGalleryMessages_ = LoadPbFiles(CharacterGalleryMessage.CreateInstance, "CharacterGalleryMessage");
			readOnlyCharacterGalleryMessages_ = CharacterGalleryMessages_.AsReadOnly();
			CharacterGalleryMessageById_ = new Dictionary<int, CharacterGalleryMessage>();
			for( int i = 0, iend = CharacterGalleryMessages.Count; i < iend; ++i){
				var v = CharacterGalleryMessages[i];
				if( CharacterGalleryMessageById_.ContainsKey(v.Id) ){
					Logger.Error("Idがかぶっています, Type=CharacterGalleryMessage, ID=" + v.Id);
				}
				CharacterGalleryMessageById_.Add(v.Id, v);
			}
		}

		private static void unloadCharacterGalleryMessage ()
		{
			CharacterGalleryMessages_ = null;
			readOnlyCharacterGalleryMessages_ = null;
		}

		#endregion

		#region UltimateGallery 管理

		public static List<UltimateGallery> UltimateGalleries_ = new List<UltimateGallery>();
		private static Dictionary<int,UltimateGallery> UltimateGalleryById_ = new Dictionary<int, UltimateGallery>();
		private static ReadOnlyCollection<UltimateGallery> readOnlyUltimateGalleries_;
		public static ReadOnlyCollection<UltimateGallery> UltimateGalleries {
			get { return readOnlyUltimateGalleries_; }
		}


		[System.Diagnostics.DebuggerNonUserCode]
		public static UltimateGallery FindUltimateGalleryById (int key_, bool errorIfNotFound = true)
		{
			UltimateGallery ret;
			if( UltimateGalleryById_.TryGetValue(key_, out ret) ){
				return ret;
			}else if( errorIfNotFound ){
				throw new Exception("UltimateGallery が見つかりません。 Id = " + key_);
			}
			return null;
		}

		private static void loadUltimateGallery ()
		{
			UltimateGalleries_ = LoadPbFiles(UltimateGallery.CreateInstance, "UltimateGallery");
			readOnlyUltimateGalleries_ = UltimateGalleries_.AsReadOnly();
			UltimateGalleryById_ = new Dictionary<int, UltimateGallery>();
			for( int i = 0, iend = UltimateGalleries.Count; i < iend; ++i){
				var v = UltimateGalleries[i];
				if( UltimateGalleryById_.ContainsKey(v.Id) ){
					Logger.Error("Idがかぶっています, Type=UltimateGallery, ID=" + v.Id);
				}
				UltimateGalleryById_.Add(v.Id, v);
			}
		}

		private static void unloadUltimateGallery ()
		{
			UltimateGalleries_ = null;
			readOnlyUltimateGalleries_ = null;
		}

		#endregion

		#region UltimateGalleryMessage 管理

		public static List<UltimateGalleryMessage> UltimateGalleryMessages_ = new List<UltimateGalleryMessage>();
		private static Dictionary<int,UltimateGalleryMessage> UltimateGalleryMessageById_ = new Dictionary<int, UltimateGalleryMessage>();
		private static ReadOnlyCollection<UltimateGalleryMessage> readOnlyUltimateGalleryMessages_;
		public static ReadOnlyCollection<UltimateGalleryMessage> UltimateGalleryMessages {
			get { return readOnlyUltimateGalleryMessages_; }
		}


		[System.Diagnostics.DebuggerNonUserCode]
		public static UltimateGalleryMessage FindUltimateGalleryMessageById (int key_, bool errorIfNotFound = true)
		{
			UltimateGalleryMessage ret;
			if( UltimateGalleryMessageById_.TryGetValue(key_, out ret) ){
				return ret;
			}else if( errorIfNotFound ){
				throw new Exception("UltimateGalleryMessage が見つかりません。 Id = " + key_);
			}
			return null;
		}

		private static void loadUltimateGalleryMessage ()
		{
			// The type string passed here must equal the file-name suffix taken by LoadPbFiles, or
			// the table loads empty.
			UltimateGalleryMessages_ = LoadPbFiles(UltimateGalleryMessage.CreateInstance, "UltimateGalleryMessage");
			readOnlyUltimateGalleryMessages_ = UltimateGalleryMessages_.AsReadOnly();
			UltimateGalleryMessageById_ = new Dictionary<int, UltimateGalleryMessage>();
			for( int i = 0, iend = UltimateGalleryMessages.Count; i < iend; ++i){
				var v = UltimateGalleryMessages[i];
				if( UltimateGalleryMessageById_.ContainsKey(v.Id) ){
					Logger.Error("Idがかぶっています, Type=UltimateGalleryMessage, ID=" + v.Id);
				}
				UltimateGalleryMessageById_.Add(v.Id, v);
			}
		}

		private static void unloadUltimateGalleryMessage ()
		{
			UltimateGalleryMessages_ = null;
			readOnlyUltimateGalleryMessages_ = null;
		}

		#endregion

		#region I18nMessage 管理

		public static List<I18nMessage> I18nMessages_ = new List<I18nMessage>();
		/// <summary>
		/// Unlike the int-keyed tables, one string id maps to a list, so several records may share
		/// an id without any error.
		/// </summary>
		private static Dictionary<string,List<I18nMessage>> I18nMessageById_ = new Dictionary<string, List<I18nMessage>>();
		private static ReadOnlyCollection<I18nMessage> readOnlyI18nMessages_;
		public static ReadOnlyCollection<I18nMessage> I18nMessages {
			get { return readOnlyI18nMessages_; }
		}


		/// <summary>
		/// On a hit the list held in the index itself is returned, so adding to it changes later
		/// lookups; on a miss with errorIfNotFound false a new empty list is returned each time and
		/// not stored.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public static List<I18nMessage> FindI18nMessageById (string key_, bool errorIfNotFound = true)
		{
			List<I18nMessage> ret;
			if( I18nMessageById_.TryGetValue(key_, out ret) ){
				return ret;
			}else if( errorIfNotFound ){
				throw new Exception("I18nMessage が見つかりません。 Id = " + key_);
			}
			return new List<I18nMessage>();
		}

		private static void loadI18nMessage ()
		{
			I18nMessages_ = LoadPbFiles(I18nMessage.CreateInstance, "I18nMessage");
			readOnlyI18nMessages_ = I18nMessages_.AsReadOnly();
			I18nMessageById_ = new Dictionary<string, List<I18nMessage>>();
			for( int i = 0, iend = I18nMessages.Count; i < iend; ++i){
				var v = I18nMessages[i];
				List<I18nMessage> l;
				// The first record for an id creates its list; later ones append, keeping the
				// order in which LoadPbFiles returned them.
				if( !I18nMessageById_.TryGetValue(v.Id, out l) ){
					l = new List<I18nMessage>();
					I18nMessageById_.Add(v.Id, l);
				}
				l.Add(v);
			}
		}

		private static void unloadI18nMessage ()
		{
			I18nMessages_ = null;
			readOnlyI18nMessages_ = null;
		}

		#endregion


		/// <summary>
		/// The loaders shown do not read each other's tables; the first one also builds
		/// filenameDict_ through LoadPbFiles, and loadOther runs last.
		/// </summary>
		public static void LoadAll ()
		{
			loadDebugMenuInfo();
			loadSpRemoteDebug();
			loadCharacter();
			loadCharacterGallery();
			loadCharacterGalleryMessage();
			loadUltimateGallery();
			loadUltimateGalleryMessage();
			loadI18nMessage();
			loadOther();
		}

		/// <summary>
		/// Clears lists and read-only wrappers only; the id dictionaries and filenameDict_ remain,
		/// and a later LoadAll rebuilds the dictionaries.
		/// </summary>
		public static void UnloadAll ()
		{
			unloadDebugMenuInfo();
			unloadSpRemoteDebug();
			unloadCharacter();
			unloadCharacterGallery();
			unloadCharacterGalleryMessage();
			unloadUltimateGallery();
			unloadUltimateGalleryMessage();
			unloadI18nMessage();
			unloadOther();
		}


		/// <summary>
		/// PbFile .. マスタデータのファイル
		/// 上記ファイルを取得し、読み込む
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="filter">取得するファイルを絞り込むフィルタ</param>
		public static List<T> LoadPbFiles<T> (Func<T> constructor, string type, Func<string,bool> filter = null) where T : Google.ProtocolBuffers.Message
		{
			// The regex keeps the text between the last underscore and .pb, so "a_b_Character.pb"
			// is filed under "Character", while "Character.pb", with no underscore, is skipped.
			if (filenameDict_ == null)
			{
				var matcher = new Regex(@"_([^_.]+)\.pb$");
				filenameDict_ = FileSystem.GetFiles().Select(f =>
				{
					var m = matcher.Match(f);
					if (m.Success)
					{
						return new[] { m.Groups[1].Value, f };
					}
					// Files sharing a suffix are grouped in listing order, which is also the order
					// their records take in the result.
					return null;
				}).Where(v => v != null).GroupBy(v => v[0], v => v[1]).ToDictionary(v => v.Key, v => v.ToArray());
			}
			List<T> ret = new List<T>();
			// An unknown type returns an empty list without logging; the error below is logged
			// only when files exist but yield no records, for example because the filter rejected
			// all of them.
			if (filenameDict_.TryGetValue(type, out var fileNames))
			{
				foreach (var f in fileNames)
				{
					if( filter != null && !filter(f) )
					{	// フィルタにかかったので読み込まない
						continue;
					}
					// readBytes restarts at zero for each file, so every file overwrites buf_ from
					// its start.
					int readBytes = 0;
					using (var stream = FileSystem.OpenRead(f))
					{
						int n;
						// Reads until Read returns 0. Example: a 1 MiB file fills buf_ exactly, so
						// it is doubled to 2 MiB before the next Read, which then returns 0 with
						// readBytes at 1048576.
						while ((n = stream.Read(buf_, readBytes, buf_.Length - readBytes)) > 0)
						{
							readBytes += n;
							// Growing on a full buffer means the next Read is never asked for zero
							// bytes, which would return 0 and end the loop before the stream did.
							if (readBytes == buf_.Length)
							{
								Array.Resize(ref buf_, buf_.Length * 2);
							}
						}
					}

					// Only the first readBytes bytes are parsed; ToList enumerates the result
					// before the next file reuses buf_.
					ret.AddRange(PbFile.ReadPbList(constructor, buf_, 0, readBytes).ToList());
				}
				if (ret.Count <= 0)
				{
					Logger.Error("no items found for " + type);
				}
			}

			return ret;
		}

		/// <summary>
		/// Empty hooks that LoadAll and UnloadAll call last.
		/// </summary>
		public static void loadOther(){}
		public static void unloadOther(){}

		/// <summary>
		/// メッセージIDに対するメッセージを返す
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="messageId"></param>
		/// <param name="variant"></param>
		/// <returns></returns>
		public static string ResolveMessage(string tag, string messageId, string variant, bool nullIfNotFound = false, bool noGaijiConvert = false)
		{
			// Returns messageId unchanged; tag, variant and both flags are not read.
			return messageId;
		}
	}
}
