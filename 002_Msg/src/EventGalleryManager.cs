using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 이벤트 갤러리 매니저
/// </summary>
public class EventGalleryManager
{
    private static EventGalleryManager _instance;

    /// <summary>
    /// 검색된 캐릭터 이름
    /// </summary>
    public string searchCharacterName { get; private set; }

    /// <summary>
    /// 검색된 캐릭터 스프라이트 ID
    /// </summary>
    public string searchCharacterSpriteId { get; private set; }

    /// <summary>
    /// 검색된 보여줄 이벤트 정보
    /// </summary>
    public List<CharacterEventGalleryData> SearchedData { get; private set; }

    public static EventGalleryManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new EventGalleryManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Private, so Instance is the only way to get the shared object, which is built on first
    /// access.
    /// </summary>
    private EventGalleryManager()
    {
    }

    /// <summary>
    /// 이벤트 갤러리에서 보여줄 이벤트 검색
    /// </summary>
    public void Search(CharacterGrothTable.CharacterList searchData)
    {
        searchCharacterName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, searchData.Name);
        searchCharacterSpriteId = searchData.SpriteId;
        // Each call overwrites the name, sprite id and list, so they only describe the latest
        // search. SearchedData stays null until Search first runs.
        SearchedData = GetSearchedList(searchData);
    }

    /// <summary>
    /// 이벤트 데이터를 순회하며 조건에 맞는 리스트 반환 
    /// </summary>
    private List<CharacterEventGalleryData> GetSearchedList(CharacterGrothTable.CharacterList data)
    {
        // Events are matched by sprite id, not by the character name.
        var rawList = MonoSingleton<EventManager>.Instance.GetCharacterEventGalleryDataBySpriteId(data.SpriteId);
        List<CharacterEventGalleryData> galleries = new List<CharacterEventGalleryData>();

        // Output keeps rawList's order. An empty rawList yields an empty list rather than null.
        for (int i = 0; i < rawList.Count; i++)
        {
            CharacterEventGalleryData galleryElement = new CharacterEventGalleryData();
            galleryElement.SetData(rawList[i]);
            galleries.Add(galleryElement);

            Debug.Log("Script Number : " + rawList[i]);
        }

        return galleries;
    }
}
