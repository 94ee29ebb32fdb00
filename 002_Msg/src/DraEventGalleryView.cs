/*
 * Shows the event gallery for one character. On activation it reads the searched character from
 * the event gallery manager, rebuilds a pooled list of event entries with up and down button
 * navigation, and picks the first entry. Picking an entry fills the thumbnails with the previous,
 * picked and next event, loading a background bundle and placing character images keyed by their
 * horizontal position. The gamepad closures and the view button play the picked script number; the
 * isPlaying flag and the canvas lock the page until the drama request completes and the closures
 * are bound again. The shoulder buttons move to the neighbouring character of the same title,
 * wrapping at either end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static DraIkuseiEnums;


public class DraEventGalleryView : Page
{
    [SerializeField, Header("UI Component")]
    private PoolBehaviour dataObjectPool;
    [SerializeField] private TextMeshProUGUI searchName;
    public GalleryThumbNail[] EventGalleryThumbNails;
    private DraEventGalleryViewDataObject PickedObj;
    private string EventGalleryScriptNumber;
    public Button ViewButton;
    [Header("Image ファイル")]
    public Sprite UnknownView;

    [Header("その他")]
    public SimpleGamePadCatcher SGPC;
    public SimplePlatformSubUiController SPSC;
    public CanvasGroup Canvas;

    private List<DraEventGalleryViewDataObject> EventGalleryDataList;
    public HorizontalLayoutGroup LeftPanelTitleLayoutGroup;
    public ScrollRect CharacterListScrollRect;

    public bool isPlaying;

    private string focusCharacterSpriteId;

    /// <summary>
    /// ページアクティブ化時の処理 特殊単発アクションは無し
    /// </summary>
    /// <param name="opt"></param>
    public override void OnActivatePage(PageOption opt)
    {
        // Rebuilding the list picks its first entry, so PickedObj is set before the Enter closure
        // bound next can read it.
        SearchingDataSetting();
        isPlaying = false;
        InitializeSGPCAction();
    }

    public void SearchNextCharacter(int offset)
    {
        var currentCharacter = CharacterDataManager.Instance.GetCharacterBySpriteId(focusCharacterSpriteId);
        var characterList = CharacterDataManager.Instance.GetCharacterListByTitle(currentCharacter.Tag);

        // With five characters and the current one at index 4, an offset of 1 gives 5, which wraps
        // to 0; at index 0 an offset of -1 gives -1, which wraps to 4. A larger offset jumps to
        // the far end rather than wrapping by remainder.
        int nextIndex = characterList.IndexOf(currentCharacter) + offset;

        //添え字が0未満になったら最後のキャラ
        //添え字がList.Countを超えたら最初のキャラ
        if (nextIndex < 0)
        {
            nextIndex = characterList.Count - 1;
        }
        else if (nextIndex >= characterList.Count)
        {
            nextIndex = 0;
        }

        var nextCharacter = characterList[nextIndex];

        // Search updates the manager state that SearchingDataSetting then reads, so this order is
        // required.
        EventGalleryManager.Instance.Search(nextCharacter);
        SearchingDataSetting();
        if (GameSetting.IsTouchMode)
        {
            // In touch mode, inertia stays off for decelerationRate seconds; the tween animates a
            // throwaway float and serves only as a timer that turns it back on.
            CharacterListScrollRect.inertia = false;
            float buffer = 0;
            DOTween.To(() => buffer, x => buffer = x, 1, CharacterListScrollRect.decelerationRate)
                .OnComplete(() => CharacterListScrollRect.inertia = true);
        }

        // PickedObj is now the first entry of the rebuilt list, chosen in SetUpDataList.
        PickedObj.GetComponent<SimpleListItemSelecter>().SetViewPosition();
    }

    private void SearchingDataSetting()
    {
        focusCharacterSpriteId = EventGalleryManager.Instance.searchCharacterSpriteId;
        SetMainCharacter();
        SetUpHeaderName();
        SetUpDataList();
    }

    private void SetMainCharacter()
    {
        // The request receives the numeric sprite id plus one, so "4" becomes 5; int.Parse throws
        // if the id is not numeric.
        DraEventDramaView.SetMainCharacterRequest((int.Parse(focusCharacterSpriteId) + 1));
    }

    /// <summary>
    /// SGPCに押封じ込められたクロージャを初期化
    /// </summary>
    private void InitializeSGPCAction()
    {
        // The closures are assigned here rather than once because ViewEvent clears them with
        // ClearAllEvent and calls this method again after playback.
        SGPC.Enter_ButtonDownAction = () =>
        {
            if (PickedObj.thisObjData.CanView)
            {
                ViewEvent();
                AudioSystem.PlaySe("DRA_SE_001", false);
            }
            else
            {
                AudioSystem.PlaySe("V3_SE_000", false);
            }
        };
        SGPC.Cancel_ButtonDownAction = () => GoToDraEventGalleryMenu();
        SGPC.LS_ButtonAction = () =>
        {
            AudioSystem.PlaySe("DRA_SE_005", false);
            SearchNextCharacter(-1);
        };
        SGPC.RS_ButtonAction = () =>
        {
            AudioSystem.PlaySe("DRA_SE_005", false);
            SearchNextCharacter(1);
        };
    }

    private void SetUpHeaderName()
    {
        searchName.text = EventGalleryManager.Instance.searchCharacterName;
        // Makes the fitter resize the header width to the new text immediately.
        searchName.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
    }

    private void SetUpDataList()
    {
        // Removes the previous entries and releases the cached bustups before the list is rebuilt
        // from SearchedData.
        dataObjectPool.DestroyAll();
        ResourceCache.ReleaseAllBustup();
        int index = 0;
        List<Button> keepButtons = new List<Button>();
        EventGalleryDataList = new List<DraEventGalleryViewDataObject>();

        foreach (var data in EventGalleryManager.Instance.SearchedData)
        {
            var currentObj = dataObjectPool.LoadOrCreate();
            DraEventGalleryViewDataObject buffObj = currentObj.GetComponent<DraEventGalleryViewDataObject>();
            buffObj.SetData(data);
            if (index == 0)
            {
                // The first entry becomes the default button and is selected automatically.
                SGPC.BindDefaultButtonAndAutoSelect(currentObj.GetComponent<Button>());
            }
            else
            {
                //bufferパネルセットなら自分と一つ前の上下移動をセット
                Button buffButton = currentObj.GetComponent<Button>();
                Navigation buffButtonNav = buffButton.navigation;

                // The previous entry's button is linked both ways with the new one. Navigation is
                // a struct, so each copy is edited and then assigned back to its button.
                Button completedButton = keepButtons.Last();
                Navigation completedButtonNav = completedButton.navigation;
                buffButtonNav.selectOnUp = completedButton;
                completedButtonNav.selectOnDown = buffButton;

                buffButton.navigation = buffButtonNav;
                completedButton.navigation = completedButtonNav;
            }

            index++;
            keepButtons.Add(currentObj.GetComponent<Button>());
            // Every entry starts unpicked; the picked state is applied afterwards by
            // GalleryObjectPicked.
            buffObj.UnPick();
            EventGalleryDataList.Add(buffObj);
        }
        // At least one searched entry is required, because index 0 is read without a check.
        GalleryObjectPicked(EventGalleryDataList[0]);
    }

    public void GalleryObjectPicked(DraEventGalleryViewDataObject pickObj)
    {
        if (PickedObj != null)
        {
            PickedObj.UnPick();
        }

        pickObj.Pick();
        // On the first pick, or when the old object is not in the rebuilt list, prePickIndex is
        // -1. The preview then plays fl_down.
        int prePickIndex = EventGalleryDataList.IndexOf(PickedObj);
        int currentPickIndex = EventGalleryDataList.IndexOf(pickObj);

        // The preview animates only when SPSC has top-level containers. Moving down the list plays
        // fl_down, any other move plays fl_up, and both then continue with fl_wait.
        if (SPSC.topLevelCatch.Count > 0)
        {
            var afterAction = new UnityEngine.Events.UnityAction(() => SPSC.TopLevelDoPlay("Preview", "fl_wait"));

            if (prePickIndex < currentPickIndex)
            {
                SPSC.topLevelCatch["Preview"].Container.Play("fl_down", afterAction);
            }
            else
            {
                SPSC.topLevelCatch["Preview"].Container.Play("fl_up", afterAction);
            }
        }
        var buffData = new List<CharacterEventGalleryData>();

        // Builds the window [previous, picked, next] and pads the ends with IsEmpty entries.
        // Picking index 0 of three gives [empty, item0, item1], and picking index 2 gives [item1,
        // item2, empty]. SetAllGalleryView reads this list by thumbnail index, so it serves at
        // most three thumbnails.
        buffData.Add((currentPickIndex == 0) ? new CharacterEventGalleryData { IsEmpty = true } :
            EventGalleryDataList[currentPickIndex - 1].thisObjData);
        buffData.Add(pickObj.thisObjData);
        buffData.Add((currentPickIndex >= EventGalleryDataList.Count - 1) ? new CharacterEventGalleryData { IsEmpty = true } : 
            EventGalleryDataList[currentPickIndex + 1].thisObjData);

        SetAllGalleryView(buffData);
        // Kept for ViewEvent, which plays this script number.
        EventGalleryScriptNumber = pickObj.thisObjData.scriptNumber;
        ViewButton.interactable = pickObj.thisObjData.CanView;
        PickedObj = pickObj;
    }

    public bool SameAsCurrentPicked(DraEventGalleryViewDataObject pickObj)
    {
        return PickedObj == pickObj;
    }

    private void SetAllGalleryView(List<CharacterEventGalleryData> allData)
    {
        for (int i = 0; i < EventGalleryThumbNails.Length; i++)
        {
            SetGallery(EventGalleryThumbNails[i], allData[i]);
        }
    }

    private void SetGallery(GalleryThumbNail target , CharacterEventGalleryData data)
    {
        // Old character images are cleared first. An empty slot gets a black background with no
        // sprite, and a locked event gets UnknownView on white.
        target.GalleryImgPool.DestroyAll();

        if (data.IsEmpty)
        {
            target.Background.sprite = null;
            target.Background.SetColor(Color.black);
            return;
        }

        target.Background.SetColor(Color.white);

        if (!data.CanView)
        {
            target.Background.sprite = UnknownView;
            return;
        }

        var buffThumbnailData = EventThumbnail.GetEventThumbnailData(data.scriptNumber);

        SetThumbnailBackground(target, buffThumbnailData);
        SetCharacterThumbnail(target, buffThumbnailData.Characters);
    }

    private void SetThumbnailBackground(GalleryThumbNail target, EventThumbnail thumbnailData)
    {
        // A BgId of 7 gives "bg007", the bundle path all/minigame/rsc/bg/bg007/bg007 and a texture
        // asset with the same name. The sprite is assigned when the load completes, covers the
        // whole texture and uses a centred pivot.
        var buffBgName = $"bg{thumbnailData.BgId.ToString().PadLeft(3, '0')}";
        ResourceCache.LoadBundle($"all/minigame/rsc/bg/{buffBgName}/{buffBgName}").Then(ab =>
        {
            ab.IncRef();
            var spriteName = $"{buffBgName}";
            var texture = ab.LoadAsset<Texture2D>(spriteName);
            Sprite sprite = Sprite.Create(
                texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            target.Background.sprite = sprite;
        });
    }

    private void SetCharacterThumbnail(GalleryThumbNail target, List<EventThumbnail.Character> characterData)
    {
        //PosXが重複したらそれ以降のキャラは外す
        var buffLocationOverlap = new List<EventThumbnail.Character>();

        // Characters are taken in order until the first one whose PosX repeats an earlier one;
        // that character and all later ones are dropped. PosX values [-1, 1, -1, 0] keep only [-1,
        // 1].
        foreach (var charData in characterData) 
        {
            if (buffLocationOverlap.Select(i => i.PosX).Contains(charData.PosX))
            {
                break;
            }
            buffLocationOverlap.Add(charData);
        }

        var calledPositionData = GetThumbnailPosData(buffLocationOverlap);

        foreach (var data in calledPositionData)
        {
            var buffObj = target.GalleryImgPool.LoadOrCreate();
            // Each image gets its encoded model string and its PosX key.
            buffObj.GetComponent<EventGalleryViewImg>().SetImage(data.Value,data.Key);
        }
    }

    /// <summary>
    /// Obj表示用にキャラクターの座標(X)とキャラクターのデータを格納した辞書を戻す
    /// </summary>
    /// <param name="characterData"></param>
    /// <returns></returns>
    private Dictionary<int, string> GetThumbnailPosData(List<EventThumbnail.Character> characterData)
    {
        // The list is narrowed by recursion until a case breaks out, and that final list is then
        // encoded. Zero or one character is used as given.
        int buffCharacterCount = characterData.Count;
        switch (buffCharacterCount)
        {
            case 0:
            case 1:
                break;

            // Two characters with equal absolute PosX, such as -2 and 2, are both shown. Otherwise
            // only a character at 0 is kept, and if neither is at 0 the result is empty.
            case 2:
                //絶対値が同じならそのまま表示、違えば0にある演者を目立たせる
                if (Mathf.Abs(characterData[0].PosX) == Mathf.Abs(characterData[1].PosX))
                {
                    break;
                }

                return GetThumbnailPosData(characterData.Where(i => i.PosX == 0).ToList());

            // Three characters with none at 0 give the first pair with equal absolute PosX,
            // falling back to the second and third. That pair then goes through the two-character
            // case again.
            case 3:
                switch (characterData.Where(i => i.PosX == 0).Count())
                {
                    //どれも0じゃない場合 絶対値が同じものどれか2つを目立たせる
                    case 0:
                        return GetThumbnailPosData(
                            Mathf.Abs(characterData[0].PosX) == Mathf.Abs(characterData[1].PosX) ?
                            new List<EventThumbnail.Character> { characterData[0], characterData[1] } :
                            Mathf.Abs(characterData[0].PosX) == Mathf.Abs(characterData[2].PosX) ?
                            new List<EventThumbnail.Character> { characterData[0], characterData[2] } :
                            new List<EventThumbnail.Character> { characterData[1], characterData[2] });

                    //1のとき
                    case 1:
                        //0以外同士の絶対値が同じならそのまま表示
                        var buffRefinedData = characterData.Where(i => i.PosX != 0).ToList();
                        // With one character at 0, all three are shown if the other two are
                        // symmetric. Otherwise only the centre one is shown.
                        if (Mathf.Abs(buffRefinedData[0].PosX) == Mathf.Abs(buffRefinedData[1].PosX))
                        {
                            break;
                        }

                        return GetThumbnailPosData(characterData.Where(i => i.PosX == 0).ToList());

                    // With two or more at 0, only the first of them is shown.
                    default: 
                        return GetThumbnailPosData(new List<EventThumbnail.Character> { characterData.Where(i => i.PosX == 0).First() });
                }
                break;

            default:
                // Four or more characters reduce to the one whose Id text equals
                // focusCharacterSpriteId, so Id 4 matches "4" but not "004". That character's PosX
                // is set to 0. ElementAt(0) throws if no character matches.
                var buffMainCharacter = characterData.Where(i => i.Id.ToString() == focusCharacterSpriteId).ElementAt(0);
                buffMainCharacter.PosX = 0;
                return GetThumbnailPosData(new List<EventThumbnail.Character> { buffMainCharacter });
        }

        //保存用DictionaryにデータをPushしていって
        Dictionary<int, string> returnDic = new Dictionary<int, string>();

        for (int i = 0; i < characterData.Count; i++)
        {
            // Ids up to 25 map to V3, 26 to 119 to V1, 120 to 159 to V2, and any higher Id to ZZS.
            // Id 130 with FaceId 5 encodes as "{(int)V2}|130|005".
            var buffModelUsImpose =
                (characterData[i].Id <= 25) ? ProductTag.V3 :
                (characterData[i].Id < 120) ? ProductTag.V1 :
                (characterData[i].Id < 160) ? ProductTag.V2 : ProductTag.ZZS;

            // Add throws on a duplicate key. The keys stay unique because the list was
            // deduplicated by PosX and later steps only narrow it.
            returnDic.Add(characterData[i].PosX, $"{(int)buffModelUsImpose}|{(characterData[i].Id.ToString().PadLeft(3, '0'))}|{(characterData[i].FaceId.ToString().PadLeft(3, '0'))}");
        }
        return returnDic;
    }

    public void GoToDraEventGalleryMenu()
    {
        AudioSystem.PlaySe("V3_SE_004", false);
        // Input is locked and the top levels play out before navigating. The current id is passed
        // back to the menu, and the history is cleared.
        SGPC.LockGamePadInputAndClearSelect(true);
        GetComponent<SimplePlatformSubUiController>().AllTopLevelPlayOut();
        Browser.GoTo($"DraEventGalleryMenu?FocusCharacterID={focusCharacterSpriteId}", new PageOption { Fade = true, ClearHistory = true, FadeDuration = 0.5f });
    }

    public void OnPlayEventBtnClick()
    {
        // Mirrors the gamepad Enter closure for the on-screen button.
        if (PickedObj.thisObjData.CanView)
        {
            ViewEvent();
            AudioSystem.PlaySe("DRA_SE_001", false);
        }
        else
        {
            AudioSystem.PlaySe("V3_SE_000", false);
        }
    }

    /// <summary>
    /// Campのイベント鑑賞用動画再生クロージャ
    /// </summary>
    public void ViewEvent()
    {
        // Blocks a second playback until the drama request completes and resets the flag.
        if (isPlaying)
        {
           return;
        }
        isPlaying = true;
        Canvas.interactable = false;
        // With the gallery closures cleared, gamepad input does not drive the list during the
        // drama; they are restored after playback.
        SGPC.ClearAllEvent();
        var afterBtnCalled = new UnityEngine.Events.UnityAction(() =>
        {
            SPSC.TopLevelDoPlay("Preview", "fl_wait");
            DraEventDramaView.IsEventGallery = true;
            float buffer = 0;
            // The tween animates a throwaway float and serves as a 1.5-second timer before the
            // back action is enabled.
            DOTween.To(() => buffer, x => buffer = x, 1, 1.5f).OnComplete(
                () => { DraEventDramaView.IsBackActionEnable = true; });
            var changeGuide = ShowEventGuide();
            // Shows the "Event" guide after one second; the coroutine is stopped if the drama
            // finishes first.
            StartCoroutine(changeGuide);
            DraEventDramaView.PlayEventRequest(EventGalleryScriptNumber, false, false, false, false, false).Then(i =>
            {
                // The fader is moved under the browser, set to black and faded in, then moved back
                // under the curtain view.
                Browser.SetFaderParent(Browser.Instance.gameObject.transform);
                Browser.Instance.Fader.SetFader(Color.black, 1.0f);
                Browser.FadeIn(0.5f).Then(() => Browser.SetFaderParent(CurtainView.Instance.gameObject.transform));

                StopCoroutine(changeGuide);
                DraEventDramaView.IsEventGallery = false;
                DraEventDramaView.IsBackActionEnable = false;
                InitializeSGPCAction();
                isPlaying = false;
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraEventGalleryView");
                Canvas.interactable = true;
                BugWorldEffectManager.Instance.StopAllEffect();
            });
        });
        var afterBtnAuto = new UnityEngine.Events.UnityAction(() => PickedObj.Pick());

        // Outside touch mode, the picked entry plays fl_ok and then returns to its picked state.
        // Playback starts when the preview's fl_ok finishes, so a "Preview" container must exist.
        if (!GameSetting.IsTouchMode)
        {
            PickedObj.GetComponent<UIPlayable>().Play("fl_ok", afterBtnAuto);
        }
        SPSC.topLevelCatch["Preview"].Container.Play("fl_ok", afterBtnCalled);
    }

    private IEnumerator ShowEventGuide()
    {
        yield return new WaitForSeconds(1.0f);
        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("Event"); 
    }

    /// <summary>
    /// Holds one thumbnail slot: a pool for character images and the background image.
    /// </summary>
    [Serializable]
    public class GalleryThumbNail
    {
        public PoolBehaviour GalleryImgPool;
        public Image Background;
    }
}
