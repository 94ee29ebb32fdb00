/*
 * Prepares and runs the download of a tagged content bucket into a local folder. initCfsCoroutine
 * gets the tag's hash list, from a cache or over HTTP, and builds the Cfs. doSetup then fetches
 * the index and chooses the files. Run does that setup once if needed, downloads the chosen files,
 * reports progress in MiB and calls FinishCallback. Setup runs only the setup and resolves with
 * the total size.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Cfs;
using RSG;
using System.Linq;

namespace Cfs {
	public class CfsDownloader {
		public class DownloadParam {
			public string LocalRoot;
			public string Tag;
			public string BaseUrl;
			public Predicate<String> FilenameFilter;
			public Predicate<FileInfo> DownloadFilter;
			public Downloader Downloader;
			public Action FinishCallback;
			public bool CacheTagFile;
			public bool CacheOfflineTagFile;
		}

		DownloadParam param_;
		FileInfo[] downloadFiles_;
		bool isSetup_ = false;
		bool stop_ = false;
		Cfs cfs_;
		public Cfs Cfs { get { return cfs_; } }

		public CfsDownloader(DownloadParam param) {
			this.param_ = param;
		}

		/// <summary>
		/// Run is a coroutine. Completion is signalled by the finish flag, which the Downloader's
		/// done callback sets and which is polled once per frame.
		/// </summary>
		public IEnumerator Run(Action<int, int, float, int, int> progressCallback = null) {
			Downloader.DownloadInterrupt = false;
			bool finish = false;
			if (!isSetup_) {
				yield return doSetup();
			}
			var alreadyDownloadSize = downloadFiles_.Sum(f => f.Size);
			int totalfiles = downloadFiles_.Length;
			int currentfile = 0;
			string fname = "";
			var donwloadTasks = downloadFiles_.Select(f => Tuple.Create(f.Filename, f.OrigSize));
			param_.Downloader.Download(
				donwloadTasks.ToArray(),
				() => {
					finish = true;
				},
				delegate (FileInfo fi, float progress) {
					if (progressCallback != null) {
						// A new file counts as started when its name differs from the last one
						// reported. The count is clamped so it never exceeds the file total.
						if (fi.Filename != fname) {
							fname = fi.Filename;
							currentfile++;
						}
						if (currentfile > totalfiles) {
							currentfile = totalfiles;
						}
						// Sizes are reported in whole MiB. For example, a 10485760-byte file at
						// progress 0.5 gives 5, and the value is capped at the original size in
						// MiB.
						int total = (int)(fi.Size * progress / (1024 * 1024f));
						int orig = (int)(fi.OrigSize / (1024 * 1024f));
						if (total > orig) {
							total = orig;
						}
						progressCallback(currentfile, totalfiles, progress, total, orig);
					}
				}
			);
			while (!finish) {
				yield return null;
			}
			if (param_.FinishCallback != null) {
				param_.FinishCallback();
			}
		}

		public Promise<int> Setup() {
			var setupPromise = new Promise<int>();
			doSetup(setupPromise).AsPromise();
			return setupPromise;
		}

		IEnumerator doSetup(Promise<int> beginPromise = null) {
			if (!Directory.Exists(param_.LocalRoot)) {
				Directory.CreateDirectory(param_.LocalRoot);
			}
			yield return initCfsCoroutine();
			param_.Downloader.Init(cfs_);
			yield return param_.Downloader.DownloadIndex(() => {

			});
			if (param_.DownloadFilter != null) {
				downloadFiles_ = cfs_.Bucket.Files.Values.Where(f => param_.DownloadFilter(f)).ToArray();
			} else {
				downloadFiles_ = cfs_.Bucket.Files.Values.ToArray();
			}
			downloadFiles_ = downloadFiles_.Where(f => f.OrigSize>0).ToArray();
			if (beginPromise != null) {
				// Each file is truncated to whole MiB before summing, so a 1.5 MiB file adds 1 and
				// any file under 1 MiB adds 0.
				int allsize = downloadFiles_.Sum(f => (int)(f.OrigSize / (1024 * 1024f)));
				UnityEngine.Debug.Log(string.Format("size: {0}", allsize));
				beginPromise.Resolve(allsize);
			}
			isSetup_ = true;
		}

		public IPromise<String> httpGet(string url) {
			UnityEngine.Debug.Log("WWW get from " + url);
			return RSG.PromiseEx.StartWWW(url)
				.Then(www => {
					return www.text;
				})
				.Catch(ex => {
					UnityEngine.Debug.LogException(ex);
					throw ex;
				});
		}

		public IEnumerator initCfsCoroutine() {
			string hashStr = null;
			string tagPath = Path.Combine(param_.LocalRoot, "tag");
			// A cached tag file is used when CacheTagFile is set and the file exists. When offline
			// with CacheOfflineTagFile set, only the file is tried. Otherwise the tag is fetched
			// and then cached if either flag is set.
			bool isOffline = UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable;
			if (param_.CacheTagFile && File.Exists(tagPath)) {
				hashStr = File.ReadAllText(tagPath);
			}
			else if (isOffline && param_.CacheOfflineTagFile) {
				if (File.Exists(tagPath)) {
					hashStr = File.ReadAllText(tagPath);
				}
			}
			else {


				yield return httpGet(param_.BaseUrl + "tag/" + param_.Tag)
					.Then(txt => {
						hashStr = txt.Trim();
						if (param_.CacheTagFile || param_.CacheOfflineTagFile) {
							File.WriteAllText(tagPath, hashStr);
						}
					})
					.AsCoroutine();
			}

			string[] hashs = new string[0];
			if (!string.IsNullOrEmpty(hashStr)) {

				// Missing or empty text yields no hashes. Otherwise there is one hash per
				// non-blank trimmed line.
				hashs = hashStr.Split('\n').Select(s => s.Trim()).Where(s => s != "").ToArray();
			}

			cfs_ = new Cfs(param_.LocalRoot, new Uri(param_.BaseUrl), hashs);
			cfs_.Filter = param_.FilenameFilter;
		}
	}
}
