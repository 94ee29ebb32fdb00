/*
 * Lets the player pick a host entry from a list downloaded at startup and saves its tag to prefs.
 * Init shows the panel, loads the saved tag without its "drs3-" prefix, fetches the list, and
 * hands it to ScrollList. CreateItem marks the entry whose tag matches currentTag_ in red. A click
 * updates currentTag_, redraws the list, and saves the tag with the prefix restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

// アプリケーション起動した時に一番最初に呼び出される InitializeSceneに付いている
public class InitializeServerSelector : MonoBehaviour, ScrollListBehaviour.IScrollListOwner
{
	public class Item
	{
		public string Name;
		public string CfsTag;
	}

	public PoolBehaviour ItemPool;
	public ScrollListBehaviour ScrollList;

	private List<Item> hostList_ = new List<Item>();

	private string currentTag_;

	void Awake()
	{
		transform.localPosition = Vector3.zero;
		gameObject.SetActive(false);
	}

	public void Init()
	{
		gameObject.SetActive(true);
		currentTag_ = PrefsFormatter.GetString("CfsTag.2", GameSetting.CfsTag).Replace("drs3-", "");
		RSG.PromiseEx.StartWWW(GameSetting.HostListUrl)
			.WithScreenLock()
			.Done(www =>
			{
				if (www.error != null)
				{
					throw new System.Exception("cant get hostlist_drs3.txt " + www.error);
				}

				hostList_.Clear();
				// The default entry sits at index 0 with an empty tag, so it matches when the
				// saved tag is empty.
				hostList_.Add(new Item { Name = Game.Marker.D("(デフォルト)").Text, CfsTag = "" });
				foreach (var nn in
					www.text
					 .Split('\n')
					 .Where(s => s.Trim() != "")
					 .Select(s => s.Split(',')))
				{
					// Each non-blank line is read as name,tag; any further comma-separated fields
					// are ignored.
					hostList_.Add(new Item { Name = nn[0], CfsTag = nn[1] });
				}

				ScrollList.SetItems(hostList_);
			});
	}

	public GameObject CreateItem(ScrollListBehaviour.ScrollItem item)
	{
		var obj = ItemPool.LoadOrCreate();
		var e = (Item)item.Data;
		var equipped = (e.CfsTag == currentTag_);

		obj.name = "Item:" + item.Index.ToString();
		Util.FindByName<TextMeshProUGUI>(obj, "Text").text = e.Name;

		obj.GetComponent<Image>().color = equipped ? Color.red : Color.white;

		return obj;
	}

	public void DeleteItem(ScrollListBehaviour.ScrollItem item)
	{
		ItemPool.Release(item.Obj);
	}

	public void OnItemClick(GameObject target)
	{
		var id = Util.GetId(target);
		var host = hostList_[id];

		currentTag_ = host.CfsTag;

		// Redrawing lets items pick up the new currentTag_, so the red highlight moves to the
		// clicked entry.
		ScrollList.RedrawAll();

		// An empty tag is saved as an empty string, without the "drs3-" prefix.
		if (string.IsNullOrEmpty(host.CfsTag))
		{
			PrefsFormatter.SetString("CfsTag.2", "");
		}
		else
		{
			PrefsFormatter.SetString("CfsTag.2", "drs3-" + host.CfsTag);
		}

		PlayerSlot.Flush();
	}

	public void OnCloseButtonClick()
	{
		gameObject.SetActive(false);
	}
}
