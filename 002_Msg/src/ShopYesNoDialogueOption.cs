/*
 * Yes/no dialogue option extended with an item's sprite and name and a status change from an
 * original to a new value; Set copies the base fields through base.Set and then these five.
 */
using UnityEngine;

public class ShopYesNoDialogueOption : YesNoDialogueOption
{
    public void Set(ShopYesNoDialogueOption newValue)
    {
        base.Set(newValue);
        this.ItemImageSprite = newValue.ItemImageSprite;
        this.ItemName = newValue.ItemName;
        this.ChangeStatus = newValue.ChangeStatus;
        this.OriStatusValue = newValue.OriStatusValue;
        this.NewStatusValue = newValue.NewStatusValue;
    }

    public Sprite ItemImageSprite;
    public string ItemName;
    public string ChangeStatus;
    public int OriStatusValue = -1;
    public int NewStatusValue = -1;
}
