/*
 * Handles a friend square: the visit is recorded, and outside the final bug-world mode a random
 * friend event for the player's character is played and its stat and fragment gains applied.
 * Events not listed in FriendEvent.GeneralEvents are calculated from every appearing character,
 * while general events take a preset property from EventManager. Both paths scale by the present's
 * friend boost when positive and by 2 under the double effect before calling CharacterStateChange.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class FriendMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        // Recorded before the bug-world check, so it counts even when nothing happens.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode((int)VellalixRecordType.Friend);

        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });

            YesNoDialogueOption param = new YesNoDialogueOption { yesNoWindowType = YesNoWindowType.Rectangle, UseFullScreenButton = true,
                Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_nothing")
            };

            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = param });
            yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });
            yield break;
        }

        string myChara = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId;
        FriendEvent ev;
        // If no event is found for this character, the method ends without any change.
        if (MonoSingleton<EventManager>.Instance.TryGetRandomFriendEvent(myChara, out ev))
        {
            yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev, false);
            if (!FriendEvent.GeneralEvents.Contains(ev.Id))
            {
                yield return DanranOrFriendEvent(ev);
            }
            else {
                yield return updateCharacterStatus(ev);
            }
        }
    }

    /// <summary>
    /// Sums the growth and fragments of each appearing character, scales them, applies them, then
    /// logs the growth and adds the fragments as coins.
    /// </summary>
    public IEnumerator DanranOrFriendEvent(FriendEvent eventData)
    {
        Debug.Log($"| Event Name :" + eventData.Id);
        CharacterGrothTable.GrothTable friendGrothTable = new CharacterGrothTable.GrothTable();
        float fMultiFragment = 1f;
        int[] arrayFragment = new int[3];
        float fFriendPower = 0f;

        CharacterGrothTable.CharacterList myCharalist = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo;
        foreach (string hoadScene in eventData.AppearCharacters) {
            CharacterGrothTable.CharacterList tempCharalist = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByName(hoadScene);
            // Names with no character data are logged and skipped, adding nothing.
            if (tempCharalist == null)
            {
                UnityEngine.Debug.LogError($"Input Character == null :" + hoadScene);
                continue;
            }
            // Each character uses the top card rarity from GachaCardAndPresentManager, except the
            // player's own character, which keeps its current card rarity.
            tempCharalist.CardRarity = GachaCardAndPresentManager.Instance.GetCharaCardTopRarityById(tempCharalist.m_ID);
            if (myCharalist.m_ID == tempCharalist.m_ID)
                tempCharalist.CardRarity = myCharalist.CardRarity;

            Debug.Log($"[Friend] Show Character: " + tempCharalist.Name);


            EventPropertyData eventPropertyData = DataConvertBase<EventSheetManager>.Instance.GetFriendPropertyData(tempCharalist);
            // The magnification comes from this square's masuType at that character's rarity.
            IkuseiMasuList.MasuList masuListUI = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(masuType, tempCharalist.CardRarity);
            float FriendEventMagnification = masuListUI.FriendEventMagnification;

            if (MonoSingleton<DebugMenu>.Instance.MenuPanel.activeInHierarchy)
            {
                DebugMenu.PutTMPLog($"[Friend] Show Character: " + tempCharalist.Name + "\nCardRarity:" + tempCharalist.CardRarity.ToString());
                DebugMenu.PutTMPLog("==== Per Property ====");
                DebugMenu.PutTMPLog(eventPropertyData.Property.ShowData());
                DebugMenu.PutTMPLog("==== Per Property ====");
            }

            friendGrothTable.Add(eventPropertyData.Property);
            arrayFragment[0] += eventPropertyData.FragmentRed;
            arrayFragment[1] += eventPropertyData.FragmentBlue;
            arrayFragment[2] += eventPropertyData.FragmentGreen;
            // Fragment magnifications add to a base of 1 while friend magnifications add to a base
            // of 0, so if every name is skipped the growth is multiplied by 0.
            fMultiFragment += masuListUI.FragmentMagnification;
            Debug.Log($"FriendEventMagnification:" + FriendEventMagnification.ToString());
            fFriendPower += FriendEventMagnification;
        }
        float FriendBoast = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.FriendBoost;

        if (FriendBoast > 0)
        {
            fFriendPower *= FriendBoast;
        }

        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect)
        {
            fFriendPower *= 2;
        }

        // The summed growth is multiplied once by the total power; for example magnifications 1.0
        // and 1.5 give 2.5, a friend boost of 2 makes 5 and the double effect 10.
        friendGrothTable.DoMultiply(fFriendPower);

        if (GameSetting.DebugMenuEnabled && MonoSingleton<DebugMenu>.Instance.MenuPanel.activeInHierarchy)
        {
            DebugMenu.PutTMPLog("Sum FriendEventMagnification: " + fFriendPower.ToString());
            DebugMenu.PutTMPLog("==== Sum Property ====");
            DebugMenu.PutTMPLog(friendGrothTable.ShowData());
            DebugMenu.PutTMPLog("==== Sum Property ====");
        }
        // The fragment factor is floored before use: two characters at 0.5 give 2.0 and double
        // each count, while two at 0.4 give 1.8 and leave counts unchanged.
        arrayFragment[0] *= Mathf.FloorToInt(fMultiFragment);
        arrayFragment[1] *= Mathf.FloorToInt(fMultiFragment);
        arrayFragment[2] *= Mathf.FloorToInt(fMultiFragment);

        EventPropertyData finalEventData = new EventPropertyData(friendGrothTable, arrayFragment[0], arrayFragment[1], arrayFragment[2]);

        yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(finalEventData, false);

        // The event log holds the scaled growth table, and the fragment counts are added to the
        // coin manager after the state change finishes.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.EventLog.AddEvent(new IkuseiEventData.EventLog(friendGrothTable));
        DRACoinManager.Instance.AddDataByEnum(FragmentType.Red, arrayFragment[0]);
        DRACoinManager.Instance.AddDataByEnum(FragmentType.Blue, arrayFragment[1]);
        DRACoinManager.Instance.AddDataByEnum(FragmentType.Green, arrayFragment[2]);
    }

    /// <summary>
    /// Applies a general friend event's preset property from GeneralFriendProperties, with no
    /// fragments and no rarity magnification; an event without an entry changes nothing.
    /// </summary>
    private IEnumerator updateCharacterStatus(FriendEvent ev) {
        EventPropertyData eventPropertyData;
        if (MonoSingleton<EventManager>.Instance.GeneralFriendProperties.TryGetValue(ev.Id, out eventPropertyData)) {
            CharacterGrothTable.GrothTable table = new CharacterGrothTable.GrothTable();
            table.Add(eventPropertyData.Property);
            EventPropertyData fixData = new EventPropertyData(table, 0, 0, 0);

            float FriendBoast = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.FriendBoost;

            if (FriendBoast > 0)
            {
                fixData.Multiply(FriendBoast);
            }

            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect) {
                fixData.Multiply(2);
            }

            yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(fixData);
        }
    }
}
