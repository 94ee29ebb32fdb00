/*
 * Marks a shop square with a box collider on a set layer and stores the island id passed to
 * SettingIslandData.
 */
using UnityEngine;

public class ShopMasuTrigger : MonoBehaviour 
{
	public static ShopMasuTrigger CurrentShowTrigger;

	public string island;
	public int islandID;

	void Awake()
	{
		var col = gameObject.AddComponent<BoxCollider>();
		col.size = new Vector3(1f, 0.5f, 1f);
		// col.transform is this object's own transform, so the object itself moves to 0.25 above
		// its parent's origin.
		col.transform.localPosition = Vector3.zero + Vector3.up * 0.25f;
		gameObject.SetLayer(21, true);
	}

	void Start()
	{
	}

	public void SettingIslandData(int islandID)
	{
		this.islandID = islandID;
	}
}
