/*
 * Debug menu helpers. One builds a selectable tree from a dictionary of events and plays the
 * chosen one after stopping two filter effects. One logs whether the current character's season
 * event has been played. Two pass debug card-draw calls to gacha machine modals found under the
 * top page.
 */
using static DraIkuseiEnums;
using Master;
using System;
using Cinemachine;
using UnityEngine;
using DraVending;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class GameDebugMenuListener
{
    internal static void OpenEventTree(string name, Dictionary<string, Event> list)
    {
        // The selected index n in the callback indexes this array, so tree entries follow the
        // dictionary's enumeration order.
        var names = list.Select(e => e.Key).ToArray();
        DebugMenu.OpenTree(Game.Marker.D(name), names, n =>
        {
            BugWorldEffectManager.Instance.StopEffect(
                SerializedMonoSingleton<FilterManager>.Instance.WaveLineName);
            BugWorldEffectManager.Instance.StopEffect(
                SerializedMonoSingleton<FilterManager>.Instance.SandStormName);
           
            DebugMenu.Instance.Hide();
            // Only the text before the first space is used as the event id, e.g. a key "E001
            // intro" plays "E001".
            DraEventDramaView.PlayEventRequest(names[n].Split(' ')[0], false, false, false, true, true);
        });
    }

    internal static void LogSeasonEventPlayed(SeasonEvent.SubKinds subKinds)
    {
        
        var spriteId = DRAUserData.Instance.IkuseiData.CharacterInfo.SpriteId;
        // The season event is looked up by sub-kind and the current character's sprite id, so a
        // different character can give a different event.
        var e = MonoSingleton<EventManager>.Instance.GetSeasonEvent(subKinds,spriteId);
        var played = MonoSingleton<EventManager>.Instance.HasPlayedSeasonEvent(subKinds,spriteId);
        
        DebugMenu.PutTMPLog($"{e.Id} は{(played ? "再生した" : "まだ再生していない")}");
    }
    
    public class UnlockCharacterData
    {
        public int M_id = -1;
        public int Lv = 1;
        public CardRarity CardRarity;
    }

    internal static void DebugDrawParticularCard(RewardType type, int turn)
    {
        // Every child whose name contains the modal name receives the call. If no modal is open,
        // nothing happens.
        foreach (Transform child in Browser.Instance.PageTop.transform)
        {
            if (child.name.Contains("DraGachaMachineModal"))
                child.GetComponent<DraGachaMachineModal>().DebugDrowParticularCard(type, turn);
        }
    }
    internal static void DebugDrawMillionTime()
    {
        foreach (Transform child in Browser.Instance.PageTop.transform)
        {
            if (child.name.Contains("DraGachaMachineModal"))
                child.GetComponent<DraGachaMachineModal>().DebugDrowMillionTime();
        }
    }
}
