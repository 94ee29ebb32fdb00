/*
 * Builds debug submenus for the game's event kinds (individual, story, friend, SR, UR and season
 * events) and runs the chosen action against the EventManager and DRAUserData singletons. Each
 * public method fills a list of option texts and passes it to DebugMenu.OpenTree with a callback.
 * The callback reads menus[n] back out and dispatches on its literal text. Most menus add entries
 * only when DRAGameMaster.Instance tests true, so outside play they open with no options, although
 * the friend menu still lists characters. Query results are written with DebugMenu.PutTMPLog, as
 * one string per selection or one per listed item.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class GameDebugMenuListener
{
    /*---------- 個人イベント -------------------------------- */

    public static void IndividualEvent()
    {
        // Apart from the title, every option here is added only during play, so outside a game
        // this tree opens with no entries.
        var menus = new List<string>();
        if ( DRAGameMaster.Instance ) // ゲーム中
        {
            // Each entry's text must stay identical to its case label below, because the switch
            // compares menus[n] against the literal string.
            menus.Add(Game.Marker.D("イベントマスに踏む").Text);
            menus.Add(Game.Marker.D("個人イベントを全部再生した事にする").Text);
            menus.Add(Game.Marker.D("個人イベントを全部再生しなかった事にする").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（汎用再生していない）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（汎用再生した）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第一島再生していない）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第一島再生した）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第二島再生していない）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第二島再生した）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第三島再生していない）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第三島再生した）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第四島再生していない）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第四島再生した）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第五島再生していない）").Text);
            menus.Add(Game.Marker.D("個人イベント一覧（第五島再生した）").Text);
        }

        // The title goes through Game.Marker.D like the entries, but only the menus list is used
        // to resolve which option was chosen.
        DebugMenu.OpenTree(Game.Marker.D("個人イベント"), menus, (n) =>
        {
            // n is the index of the chosen entry in the captured menus list. Dispatch is on the
            // entry's text rather than its position, so reordering the Add calls does not change
            // behaviour.
            switch (menus[n])
            {
                case "イベントマスに踏む":
                    // Picks a random Event_1 tile, moves the player onto it, then calls DoStop so
                    // the stop acts on the new position. Player is reached through
                    // DRAGameMaster.Instance, and this option is only added while that instance
                    // tests true.
                    Masu masu= DRAGameMaster.Instance.Player.GetRandomMass(MasuType.Event_1);
                    DRAGameMaster.Instance.Player.SetToMasuPosition(masu, false);
                    DRAGameMaster.Instance.Player.DoStop();
                    break;
                case "個人イベントを全部再生した事にする":
                    MonoSingleton<EventManager>.Instance.DebugPlayedAllIndividualEvents();
                    break;
                case "個人イベントを全部再生しなかった事にする":
                    MonoSingleton<EventManager>.Instance.ResetPlayedIndividualEvents(true);
                    break;
                // Braces give each listing case its own scope, so every case can declare its own
                // events variable.
                case "個人イベント一覧（汎用再生していない）":
                {
                    // Throughout this menu, the second argument true pairs with the "not played"
                    // labels and false with the "played" ones. The log is the header followed by
                    // one "Id (SaveId)" line per event; an empty result logs the header and its
                    // trailing newline only.
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.General, true);
                    DebugMenu.PutTMPLog("個人イベント一覧（汎用再生していない）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（汎用再生した）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.General, false);
                    DebugMenu.PutTMPLog("個人イベント一覧（汎用再生した）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第一島再生していない）":
                {
                    // Same listing as above, switched to IslandFirst. The island cases below
                    // differ only in the Types value and the flag.
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandFirst, true);
                    DebugMenu.PutTMPLog("個人イベント一覧（第一島再生していない）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第一島再生した）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandFirst, false);
                    DebugMenu.PutTMPLog("個人イベント一覧（第一島再生した）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id  + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第二島再生していない）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandSecond, true);
                        DebugMenu.PutTMPLog("個人イベント一覧（第二島再生していない）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第二島再生した）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandSecond, false);
                    DebugMenu.PutTMPLog("個人イベント一覧（第二島再生した）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id  + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第三島再生していない）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandThird, true);
                    DebugMenu.PutTMPLog("個人イベント一覧（第三島再生していない）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第三島再生した）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandThird, false);
                    DebugMenu.PutTMPLog("個人イベント一覧（第三島再生した）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第四島再生していない）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandForth, true);
                    DebugMenu.PutTMPLog("個人イベント一覧（第四島再生していない）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id  + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第四島再生した）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandForth, false);
                    DebugMenu.PutTMPLog("個人イベント一覧（第四島再生した）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id  + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第五島再生していない）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandFifth, true);
                    DebugMenu.PutTMPLog("個人イベント一覧（第五島再生していない）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id  + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
                case "個人イベント一覧（第五島再生した）":
                {
                    var events = MonoSingleton<EventManager>.Instance.GetIndividualEvents(global::IndividualEvent.Types.IslandFifth, false);
                    DebugMenu.PutTMPLog("個人イベント一覧（第五島再生した）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id  + " (" + e.SaveId.ToString() + ")";
                    })));
                    break;
                }
            }
        });
    }


    /*---------- ストーリーイベント -------------------------------- */

    public static void StoryEvent()
    {
        // Unlike the other menus, this array is fixed, so every story option is offered whether or
        // not a game is running.
        string[] menus = new string[]
        {
            Game.Marker.D("ストーリーイベントを再生したことにする").Text,
            Game.Marker.D("ストーリーイベントを再生しなかったことにする").Text,
            Game.Marker.D("最初のストーリーイベントのスキップをオフ(default)").Text,
            Game.Marker.D("最初のストーリーイベントのスキップをオン").Text,
            Game.Marker.D("再生したか情報").Text,
            Game.Marker.D("カケライベント：リセット").Text,
            Game.Marker.D("カケライベント：006_モノキッドのカケラ").Text,
            Game.Marker.D("カケライベント：007_モノスケのカケラ").Text,
            Game.Marker.D("カケライベント：008_モノダムのカケラ").Text,
            Game.Marker.D("カケライベント：009_モノファニーのカケラ").Text,
            Game.Marker.D("カケライベント：010_モノタロウのカケラ").Text,
            Game.Marker.D("カケライベント：011_卒業なんてしたくない").Text,
            Game.Marker.D("カケライベント：012_モノクマの野望").Text,
            Game.Marker.D("カケライベント：キャラ育成データを全クリア").Text,
            Game.Marker.D("カケライベント：10人育成済み").Text,
            Game.Marker.D("カケライベント：20人育成済み").Text,
            Game.Marker.D("カケライベント：29人育成済み").Text,
            Game.Marker.D("カケライベント：30人育成済み").Text,
            Game.Marker.D("カケライベント：40人育成済み").Text,
            Game.Marker.D("カケライベント：50人育成済み").Text,
            Game.Marker.D("カケライベント：62人育成済み").Text,
        };

        DebugMenu.OpenTree(Game.Marker.D("ストーリーイベント"), menus, (n) =>
        {
            switch (menus[n])
            {
                case "ストーリーイベントを再生したことにする":
                    MonoSingleton<EventManager>.Instance.DebugPlayedAllStoryEvents();
                    break;
                case "ストーリーイベントを再生しなかったことにする":
                    MonoSingleton<EventManager>.Instance.ResetPlayedStoryEvents();
                    break;
                case "最初のストーリーイベントのスキップをオフ(default)":
                    // IsSkipFirstFourStoryEvent is static on EventManager, so this toggle is set
                    // on the type rather than on the singleton instance.
                    EventManager.IsSkipFirstFourStoryEvent = false;
                    break;
                case "最初のストーリーイベントのスキップをオン":
                    EventManager.IsSkipFirstFourStoryEvent = true;
                    break;
                case "再生したか情報":
                    // Logs one line per StoryEvents entry as " Id：played". The played state is
                    // looked up by the event's Title, not by the dictionary key.
                    foreach (KeyValuePair<string, global::StoryEvent> item in MonoSingleton<EventManager>.Instance.StoryEvents)
                    {
                        bool played = MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(item.Value.Title);
                        DebugMenu.PutTMPLog($" {item.Value.Id}：{played}");
                    }
                    break;
                case "カケライベント：リセット":
                    MonoSingleton<EventManager>.Instance.ResetFragmentStoryEvent();
                    break;
                case "カケライベント：006_モノキッドのカケラ":
                    // Each fragment option sets FragmentStoryEventLevel to the chosen title and
                    // FragmentStoryEventMessageLevel to the title of the option before it, and the
                    // first option, Monokid, pairs with None. For example, choosing 008 sets
                    // FragmentOfMonodam as the level and FragmentOfMonosuke as the message level.
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = global::StoryEvent.Titles.FragmentOfMonokid;
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventMessageLevel = global::StoryEvent.Titles.None;
                    break;
                case "カケライベント：007_モノスケのカケラ":
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = global::StoryEvent.Titles.FragmentOfMonosuke;
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventMessageLevel = global::StoryEvent.Titles.FragmentOfMonokid;
                    break;
                case "カケライベント：008_モノダムのカケラ":
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = global::StoryEvent.Titles.FragmentOfMonodam;
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventMessageLevel = global::StoryEvent.Titles.FragmentOfMonosuke;
                    break;
                case "カケライベント：009_モノファニーのカケラ":
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = global::StoryEvent.Titles.FragmentOfMonofunny;
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventMessageLevel = global::StoryEvent.Titles.FragmentOfMonodam;
                    break;
                case "カケライベント：010_モノタロウのカケラ":
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = global::StoryEvent.Titles.FragmentOfMonotarou;
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventMessageLevel = global::StoryEvent.Titles.FragmentOfMonofunny;
                    break;
                case "カケライベント：011_卒業なんてしたくない":
                    // The last two options continue the same chain: DontWantToGraduate follows
                    // FragmentOfMonotarou, and AmbitionOfMonokuma follows DontWantToGraduate.
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = global::StoryEvent.Titles.DontWantToGraduate;
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventMessageLevel = global::StoryEvent.Titles.FragmentOfMonotarou;
                    break;
                case "カケライベント：012_モノクマの野望":
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = global::StoryEvent.Titles.AmbitionOfMonokuma;
                    MonoSingleton<EventManager>.Instance.FragmentStoryEventMessageLevel = global::StoryEvent.Titles.DontWantToGraduate;
                    break;
                case "カケライベント：キャラ育成データを全クリア":
                    // Clears all character data on DRAUserData without unlocking any characters;
                    // every count option below repeats this as its first step.
                    MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                    break;
                case "カケライベント：10人育成済み":
                    // Clearing first means UnlockCharacterWithAmount always starts from cleared
                    // data. Picking 20 after 10 therefore leaves the result of a single
                    // UnlockCharacterWithAmount(20), not of both calls stacked.
                    MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                    UnlockCharacterWithAmount(10);
                    break;
                case "カケライベント：20人育成済み":
                    MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                    UnlockCharacterWithAmount(20);
                    break;
                case "カケライベント：29人育成済み":
                    MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                    UnlockCharacterWithAmount(29);
                    break;
                case "カケライベント：30人育成済み":
                    MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                    UnlockCharacterWithAmount(30);
                    break;
                case "カケライベント：40人育成済み":
                    MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                    UnlockCharacterWithAmount(40);
                    break;
                case "カケライベント：50人育成済み":
                    MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                    UnlockCharacterWithAmount(50);
                    break;
                case "カケライベント：62人育成済み":
                    MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                    UnlockCharacterWithAmount(62);
                    break;
            }
        });
    }


    /*---------- 仲良しイベント -------------------------------- */

    public static void FriendTest()
    {
        // Character rows are added even outside play, so unlike the other event menus this tree
        // has entries whenever the character list has rows.
        var menus = new List<string>();
        if ( DRAGameMaster.Instance ) // ゲーム中
        {
            menus.Add(Game.Marker.D("仲良しイベントを全部再生した事にする").Text);
            menus.Add(Game.Marker.D("仲良しイベントを全部再生しなかった事にする").Text);
            menus.Add(Game.Marker.D("仲良しマスに踏む").Text);
            menus.Add(Game.Marker.D("仲良しイベント一覧（再生した）").Text);
            menus.Add(Game.Marker.D("仲良しイベント一覧（再生していない）").Text);
        }
        // Each character row is labelled by joining SpriteId and " NameShort" with ':', so the
        // name keeps a leading space. The default case below splits that text to recover the
        // SpriteId.
        foreach (var row in DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary())
        {
            menus.Add(Game.Marker.D(string.Join(":",new string[]{row.SpriteId," "+ row.NameShort})).Text);
        }
        DebugMenu.OpenTree(Game.Marker.D("仲良しイベント"), menus, (n) =>
        {
            // Read on every selection before dispatch. This is the current training character's
            // SpriteId and feeds the played and not-played lists; the per-character rows take
            // their SpriteId from the row text instead.
            string name = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId;
            switch (menus[n])
            {
                case "仲良しイベントを全部再生した事にする":
                    MonoSingleton<EventManager>.Instance.DebugPlayedAllFriendEvents();
                    break;
                case "仲良しイベントを全部再生しなかった事にする":
                    MonoSingleton<EventManager>.Instance.ResetPlayedFriendEvents();
                    break;
                case "仲良しマスに踏む":
                    // Same jump as the individual-event tile but onto a Friend_1 tile, and the
                    // debug menu is hidden afterwards.
                    Masu masu= DRAGameMaster.Instance.Player.GetRandomMass(MasuType.Friend_1);
                    DRAGameMaster.Instance.Player.SetToMasuPosition(masu, false);
                    DRAGameMaster.Instance.Player.DoStop();
                    MonoSingleton<DebugMenu>.Instance.Hide();
                    break;
                case "仲良しイベント一覧（再生した）":
                    // A variable declared in one switch section is in scope for the whole switch
                    // block, so the next case assigns events instead of declaring it again.
                    var events = MonoSingleton<EventManager>.Instance.GetFriendEvents(name, false);
                    DebugMenu.PutTMPLog("仲良しイベント一覧（再生した）\n" + string.Join("\n",events.Select((e) =>
                    {
                        // Friend listings show the event's GetEventName() in brackets instead of a
                        // SaveId.
                        return e.Id + " (" + e.GetEventName() + ")";
                    })));
                    break;
                case "仲良しイベント一覧（再生していない）":
                    events = MonoSingleton<EventManager>.Instance.GetFriendEvents(name, true);
                    DebugMenu.PutTMPLog("仲良しイベント一覧（再生していない）\n" + string.Join("\n",events.Select((e) =>
                    {
                        return e.Id + " (" + e.GetEventName() + ")";
                    })));
                    break;
                default:
                {
                    // Only character rows reach this case, since each of the five fixed options
                    // has its own case. A label with exactly one ':' gives parts[0] as the
                    // SpriteId and parts[1] as the name with its leading space; for example, "abc:
                    // Name" splits into "abc" and " Name". A SpriteId or name that contains
                    // another ':' produces more than two parts, and nothing is logged.
                    var parts= menus[n].Split(':');
                    if(parts.Length==2)
                    {
                        string cid = parts[0];
                        var events2 = MonoSingleton<EventManager>.Instance.GetFriendEvents(cid, true);
                        var events3 = MonoSingleton<EventManager>.Instance.GetFriendEvents(cid, false);
                        // The not-played events (true) come first and the played ones (false)
                        // after, in one list headed by the row's short name.
                        var all_events = Enumerable.Concat(events2, events3).ToList();
                        DebugMenu.PutTMPLog(parts[1] + " 仲良しイベント一覧\n" + string.Join("\n",all_events.Select((e) =>
                        {
                            return e.Id + " (" + e.GetEventName() + ")";
                        })));
                    }
                }
                    break;
            }

        });
    }


    /*---------- SRイベント -------------------------------- */

    public static void SrEvent()
    {
        // A single query option is added, and only during play, so with no game running this tree
        // opens empty.
        var menus = new List<string>();
        if ( DRAGameMaster.Instance ) // ゲーム中
        {
            menus.Add(Game.Marker.D("SR イベント再生したか？").Text);
        }

        DebugMenu.OpenTree(Game.Marker.D("SR イベント"), menus, (n) =>
        {
            switch (menus[n])
            {
                case "SR イベント再生したか？":
                {
                    // Checks the current training character's SR event. GetSrEvent and
                    // HasPlayedSrEvent take the same SpriteId, and the log line is the event Id
                    // followed by whether it has played.
                    string name = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId;
                    global::SrEvent sr_event = MonoSingleton<EventManager>.Instance.GetSrEvent(name);
                    bool played = MonoSingleton<EventManager>.Instance.HasPlayedSrEvent(name);
                    DebugMenu.PutTMPLog(sr_event.Id + " は"+(played ? "再生した" : "まだ再生していない"));
                    break;
                }
            }

        });
    }


    /*---------- UR イベント -------------------------------- */

    public static void UrEvent()
    {
        var menus = new List<string>();
        if ( DRAGameMaster.Instance ) // ゲーム中
        {
            menus.Add(Game.Marker.D("UR イベント再生したか？").Text);
        }

        DebugMenu.OpenTree(Game.Marker.D("UR イベント"), menus, (n) =>
        {
            switch (menus[n])
            {
                case "UR イベント再生したか？":
                {
                    // Mirrors the SR check, using GetUrEvent and HasPlayedUrEvent for the same
                    // current character.
                    string name = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId;
                    global::UrEvent ur_event = MonoSingleton<EventManager>.Instance.GetUrEvent(name);
                    bool played = MonoSingleton<EventManager>.Instance.HasPlayedUrEvent(name);
                    DebugMenu.PutTMPLog(ur_event.Id + " は"+(played ? "再生した" : "まだ再生していない"));
                    break;
                }
            }

        });
    }


    /*---------- 季節イベント -------------------------------- */

    public static void SeasonEvent()
    {
        // All four season options appear only during play. The reset is a single call, while each
        // of the three checks reports one sub-kind.
        var menus = new List<string>();
        if ( DRAGameMaster.Instance ) // ゲーム中
        {
            menus.Add(Game.Marker.D("季節イベントを再生してなかった事にする").Text);
            menus.Add(Game.Marker.D("季節➀イベント再生したか？").Text);
            menus.Add(Game.Marker.D("季節➁イベント再生したか？").Text);
            menus.Add(Game.Marker.D("季節➂イベント再生したか？").Text);
        }

        DebugMenu.OpenTree(Game.Marker.D("季節イベント"), menus, (n) =>
        {
            switch (menus[n])
            {
                case "季節イベントを再生してなかった事にする":
                    MonoSingleton<EventManager>.Instance.ResetPlayedSeasonEvents();
                    break;
                case "季節➀イベント再生したか？":
                    // Each option maps one-to-one to a SeasonEvent.SubKinds value, and the check
                    // itself happens in LogSeasonEventPlayed.
                    LogSeasonEventPlayed(global::SeasonEvent.SubKinds.FirstSeason);
                    break;
                case "季節➁イベント再生したか？":
                    LogSeasonEventPlayed(global::SeasonEvent.SubKinds.SecondSeason);
                    break;
                case "季節➂イベント再生したか？":
                    LogSeasonEventPlayed(global::SeasonEvent.SubKinds.ThirdSeason);
                    break;
            }

        });
    }
}
