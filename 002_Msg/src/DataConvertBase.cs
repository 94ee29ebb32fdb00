/*
 * Base for data-manager components: Awake stores the component as the static Instance and, unless
 * SkipDownload is set, queues a display name and the LoadData coroutine on DataDownloader;
 * AfterDownload hands non-null text to DataProcess, which subclasses override.
 */
using System.Collections;
using UnityEngine;

public class DataConvertBase<T> : MonoBehaviour
{
	public static T Instance;
	protected const char LINE_BREAK_CHANGER = '\n';
	protected const char SEPALATE_CHARACTOR = ',';
	public string DataLink;
	[Header("このデータのダウンロードを飛ばす")]
	public bool SkipDownload = false;

	public virtual void Awake()
	{
		Instance = GetComponent<T>();

		if (!SkipDownload)
		{
			string name = typeof(T).Name.Replace("Manager", "").Replace("Ikusei", "");
			DataDownloader.InitializeDownloadQueueName.Enqueue(name);

			// Invoking the iterator method by reflection only builds the enumerator; its body runs
			// later, when the queue is iterated.
			IEnumerator method = (IEnumerator)GetComponent<T>().GetType().GetMethod("LoadData").Invoke(GetComponent<T>(), new object[] { });
			DataDownloader.InitializeDownloadQueue.Enqueue(method);
		}

	}

	public virtual IEnumerator LoadData()
	{
		yield return DataDownloader.Downloader(AfterDownload, DataLink, false);
	}

	public virtual void AfterDownload(string data)
	{
		if (data != null)
		{
			DataProcess(data);
		}
	}

	public virtual void DataProcess(string data)
	{

	}
}
