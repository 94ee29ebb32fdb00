/*
 * Holds data for the event gallery. CharacterEventGalleryData.SetData takes the event ID, uses the
 * saved gallery set to decide whether the event can be viewed, chooses the event name or "???" to
 * display, and looks up one character for each underscore-separated number after the first segment
 * of the ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GallerySingleCharacterData
{
    public string Name;
    public string SpriteID;
    public DraIkuseiEnums.CardRarity Rare;

    public GallerySingleCharacterData(string name, string spriteId,DraIkuseiEnums.CardRarity rare)
    {
        Name = name;
        SpriteID = spriteId;
        Rare = rare;
    }
}

public class CharacterEventGalleryData
{
    public bool IsEmpty = false;
    public List<GallerySingleCharacterData> characters;
    public string scriptNumber;

    public string GalleryShowUpString;
    public bool CanView;
    
    public void SetData(IEventGalleryEvent eventData)
    {
        scriptNumber = eventData.GetEventId();
        characters = new List<GallerySingleCharacterData>();

        // "EV_012_3" splits into "EV", "012" and "3". Segment 0 is skipped.
        string[] ids = scriptNumber.Split('_');

        CanView = Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(scriptNumber);
        if (CanView)
        {
            GalleryShowUpString =  eventData.GetEventName();
        }
        else
        {
            GalleryShowUpString =  "???";
        }
        
        for (int ii = 1; ii < ids.Length; ii++)
        {
            // Parsing and printing again removes leading zeros, so "012" is looked up as "12". A
            // non-numeric segment throws.
            string intstr = int.Parse(ids[ii]).ToString();
            var cha = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(intstr);
            characters.Add(GetSingleData(cha));
        }
    }

    private GallerySingleCharacterData GetSingleData(CharacterGrothTable.CharacterList data)
    {

        // The rarity is always N, whatever the character data holds.
        var rare = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N;
        return new GallerySingleCharacterData(
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.CharacterNameShort, data.Name), data.SpriteId, rare);
    }

}
