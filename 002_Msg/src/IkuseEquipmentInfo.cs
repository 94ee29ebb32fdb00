/*
 * One entry in an equipment shop list. It chooses its icon sprite from a serialized set, either by
 * type name or by equipment enum. It forwards clicks and selection to the owning
 * IkuseEquipmentShopModal. Pick and UnPick switch the entry's wait animation, and UnPick also
 * clears the modal's description text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class IkuseEquipmentInfo : MonoBehaviour
{
	[System.Serializable]
	public class ItemIconType
	{
		public Sprite Accessory;

		public Sprite Weapon;

		public Sprite Body;

		public Sprite Head;

		public Sprite Foot;

		public Sprite Card;

		public Sprite[] Jinki;
	}

	public int inListId;

	public string ItemDescription;

	public Button selfButton;

	public Image icon;

	public Image BG;

	public TextMeshProUGUI EquipName;

	public TextMeshProUGUI Price;

	public IkuseEquipmentShopModal ikuseEquipmentShopModal;

	public string languageKey;

	public ItemIconType iconList;

	public bool isCard;

	public UIPlayable UiPlayable;

	public void SetIcon(string iconType)
	{
		if (iconType != null)
		{
			// Null, "Weapon" and any unrecognized name get the weapon sprite, and "Body" and
			// "Card" get their own sprites. "Accessory", "Head" and "Foot" leave the current
			// sprite unchanged.
			switch (iconType)
			{
			default:
				if (iconType != "Accessory")
				{
					if (iconType != "Head")
					{
						if (iconType != "Foot")
						{
							if (iconType == "Body")
							{
								icon.sprite = iconList.Body;
								break;
							}
							if (iconType == "Card")
							{
								icon.sprite = iconList.Card;
								break;
							}
							icon.sprite = iconList.Weapon;
						}
					}
				}
				break;
			case "Weapon":
				icon.sprite = iconList.Weapon;
				break;
			}
		}
		else
		{
			icon.sprite = iconList.Weapon;
		}
	}

	public void SetIcon(DraIkuseiEnums.EquipmentType iconType)
	{
		switch (iconType)
		{
		case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR:
			icon.sprite = iconList.Body;
			break;
		case DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON:
			icon.sprite = iconList.Weapon;
			break;
		case DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI:
			// The index is languageKey with every "jingi" removed, so "jingi2" selects Jinki[2]. A
			// key that is not a number after removal makes int.Parse throw.
			icon.sprite = iconList.Jinki[int.Parse(languageKey.Replace("jingi", ""))];
			break;
		// Headgear, shoes and accessories keep the current sprite, while any enum value not listed
		// falls to the card sprite.
		case DraIkuseiEnums.EquipmentType.Equipment_TYPE_HEADGEAR:
		case DraIkuseiEnums.EquipmentType.Equipment_TYPE_SHOES:
		case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ACCESSORY:
			break;
		default:
			icon.sprite = iconList.Card;
			break;
		}
	}

	/// <summary>
	/// Compares against the sprite currently shown, so the answer reflects the last SetIcon call
	/// rather than the isCard field.
	/// </summary>
	public bool IsCard()
	{
		return icon.sprite == iconList.Card;
	}

	public void OnClick()
	{
		ikuseEquipmentShopModal.ClickListObj(this);
	}

	public void OnSelect()
	{
		// In touch mode, selection events are ignored here and only clicks reach the shop modal.
		if (!GameSetting.IsTouchMode)
		{
			SelectThis();
		}
	}

	public void SelectThis()
	{
		ikuseEquipmentShopModal.PickListObj(this);
	}

	public void Pick()
	{
		UiPlayable.Play("fl_wait_on");
	}

	public void UnPick()
	{
		UiPlayable.Play("fl_wait");
		ikuseEquipmentShopModal.ItemDescriptionText.text = "";
	}
}
