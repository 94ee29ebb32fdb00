/*
 * Holds two inspector-assigned lists of character slots; InitCharacter hides the cursor of every
 * slot in both lists, and Init does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using static DraIkuseiEnums;

namespace DraVending
{
    public class SlantedUiCatcher : MonoBehaviour
    {
        public List<SlantedCharacterUiItem> TopThreeUiItems;
        public List<SlantedCharacterUiItem> WakuCardUiItems;

        public void Init()
        {
        }

        public void InitCharacter()
        {
            TopThreeUiItems.ForEach(x => x.Cursor.SetActive(false));
            WakuCardUiItems.ForEach(x => x.Cursor.SetActive(false));
        }
    }
}
