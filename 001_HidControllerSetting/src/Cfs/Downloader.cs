/*
 * Fetches the content server's bucket indexes and files to local disk, using coroutines on a
 * singleton. Init must supply the Cfs first. DownloadIndex merges every listed index into
 * cfs_.Bucket, and download then looks each queued name up in cfs_.Bucket.Files, so the indexes
 * must be loaded before files are fetched. Both go through get, which repeats a request until it
 * succeeds, so neither finishes until every request it needed has worked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace Cfs {
	/// <summary>
	/// Fetches bucket indexes ("bucket/&lt;hash&gt;") and files ("file/&lt;hash&gt;") from the content server.
	/// A failed request sets DownloadInterrupt and is retried once that is cleared; Interrupt pauses
	/// the queue.
	/// </summary>
	public class Downloader : MonoSingleton<Downloader> {
		public static bool Interrupt;
		public static bool DownloadInterrupt;

		/// <summary>
		/// Each pair is a file name and an int, and only Item1 is read here. An entry leaves the
		/// queue only after its file is written or found current, so one paused at the head is
		/// kept.
		/// </summary>
		public Queue<Tuple<string, int>> tasks_ = new Queue<Tuple<string, int>>();
		Cfs cfs_;

		public void Init(Cfs cfs) {
			cfs_ = cfs;
		}

		/// <summary>
		/// Indexes are named by their hash, so one fetched before is read from LocalRoot/bucket.
		/// </summary>
		public IEnumerator DownloadIndex(Action onFinish) {
			foreach (var hash in cfs_.BucketHashes) {
				var path = Path.Combine(cfs_.LocalRoot, "bucket", hash);
				if (!File.Exists(path)) {
					byte[] data = null;
					yield return get("bucket/" + hash, d => data = d);
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllBytes(path, data);
				}
				// Runs whether the index was cached or just fetched, so every listed hash is
				// merged on each call.
				cfs_.Bucket.Merge(new Bucket(File.ReadAllText(path), cfs_.Filter));
			}
			if (onFinish != null) {
				onFinish();
			}
		}

		public void Download(Tuple<string, int>[] tasks, Action onFinish, Action<FileInfo, float> onProgress) {
			foreach (var t in tasks) {
				tasks_.Enqueue(t);
			}
			// Tasks join the end of the shared queue, so entries left from an earlier call are
			// worked through first.
			StartCoroutine(download(onFinish, onProgress));
		}

		IEnumerator download(Action onFinish, Action<FileInfo, float> onProgress) {
			while (tasks_.Count > 0) {
				while (Interrupt) {
					yield return null;
				}
				var info = cfs_.Bucket.Files[tasks_.Peek().Item1];
				// A current file costs no request but is still reported at 1f below.
				if (!cfs_.IsLatest(info)) {
					onProgress(info, 0f);
					byte[] data = null;
					yield return get("file/" + info.Hash, d => data = d);
					var path = cfs_.LocalPathFromFile(info.Filename);
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllBytes(path, data);
				}
				tasks_.Dequeue();
				onProgress(info, 1f);
			}
			if (onFinish != null) {
				onFinish();
			}
		}

		IEnumerator get(string path, Action<byte[]> onData) {
			while (true) {
				using (var req = UnityWebRequest.Get(new Uri(cfs_.BaseUrl, path).ToString())) {
					yield return req.SendWebRequest();
					if (req.result == UnityWebRequest.Result.Success) {
						onData(req.downloadHandler.data);
						yield break;
					}
					Debug.LogWarning("cfs download failed: " + req.url + " " + req.error);
				}
				// After a failure this get waits until DownloadInterrupt is cleared elsewhere,
				// then sends the same request again. There is no limit on retries.
				DownloadInterrupt = true;
				while (DownloadInterrupt) {
					yield return null;
				}
			}
		}
	}
}
