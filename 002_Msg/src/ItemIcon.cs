/*
 * Pairs a small and a large sprite for an item's icon.
 */
using System;
using UnityEngine;

[Serializable]
internal class ItemIcon
{
	public Sprite SmallIcon;

	public Sprite LargeIcon;
}
