/*
 * Defines the concrete game event types that sit on the shared Event base. Each constructor fills
 * the inherited Id, EngineId, SaveId and Kind, then sets its own fields. Story, happen and
 * tutorial events work out their title enum from the id string, and unknown ids become None.
 * Friend, Sr, Ur and Season events serve the gallery interface with a localized name that falls
 * back to the name given to the constructor. Static turn windows with random checks decide whether
 * an Sr or season event fires on a given turn.
 */
using System.Collections.Generic;

public class StoryEvent : Event
{
    /// <summary>
    /// Keyed by story title. Titles not listed here, including FragmentOfHope itself, have no
    /// entry, so an indexer lookup for them throws KeyNotFoundException where TryGetValue would
    /// return false. DontWantToGraduate maps to 62 and breaks the step of ten used by the other
    /// entries.
    /// </summary>
    public static readonly Dictionary<Titles, int> FragmentOfHope = new()
    {
        { Titles.FragmentOfMonokid, 10 },
        { Titles.FragmentOfMonosuke, 20 },
        { Titles.FragmentOfMonodam, 30 },
        { Titles.FragmentOfMonofunny, 40 },
        { Titles.FragmentOfMonotarou, 50 },
        { Titles.DontWantToGraduate, 62 },
    };
    
    /// <summary>
    /// None is -1, and the members after it count up from 0. Each value therefore equals the
    /// numeric suffix of its id: BeginningOfTrainingCamp is 0 for sto000, and Epilogue is 20 for
    /// sto020. The last three are pinned to 97–99 so they still match sto097–sto099. Inserting a
    /// member in the middle would shift every later value.
    /// </summary>
    public enum Titles
    {
        None = -1,
        BeginningOfTrainingCamp,
        WelcomeToJabberwockIsland,
        MonokumasSteak,
        ChangeIntoSwimsuits,
        TrainingCampStarts,
        FragmentOfHope,
        FragmentOfMonokid,
        FragmentOfMonosuke,
        FragmentOfMonodam,
        FragmentOfMonofunny,
        FragmentOfMonotarou,
        DontWantToGraduate,
        AmbitionOfMonokuma,
        ReWelcomeToJabberwockIsland,
        LonelyBattle,
        AboutHackingGun,
        MaizonoSayaka,
        UltimateHighSchoolDetective,
        MemoriesOfMonokumas,
        FinalBattle,
        Epilogue,
        GameOver2 = 97,
        GameOver = 98,
        FirstFestival = 99,
    }

    public Titles Title { get; }

    /// <summary>
    /// Two identifiers are kept. The caller's hash is stored unchanged as EngineId, while SaveId is
    /// recomputed from the id text through StableHash, so SaveId depends only on the string.
    /// </summary>
    public StoryEvent(string eventId, int hash)
    {
        Id = eventId;
        EngineId = hash;
        SaveId = StableHash(eventId);
        Kind = Kinds.Story;
        Title = getType(eventId);
    }

    /// <summary>
    /// The match is exact and case-sensitive. For example, "sto05" or "STO005" falls to the discard
    /// arm and gives Titles.None.
    /// </summary>
    private Titles getType(string eventId)
    {
        return eventId switch
        {
            "sto000" => Titles.BeginningOfTrainingCamp,
            "sto001" => Titles.WelcomeToJabberwockIsland,
            "sto002" => Titles.MonokumasSteak,
            "sto003" => Titles.ChangeIntoSwimsuits,
            "sto004" => Titles.TrainingCampStarts,
            "sto005" => Titles.FragmentOfHope,
            "sto006" => Titles.FragmentOfMonokid,
            "sto007" => Titles.FragmentOfMonosuke,
            "sto008" => Titles.FragmentOfMonodam,
            "sto009" => Titles.FragmentOfMonofunny,
            "sto010" => Titles.FragmentOfMonotarou,
            "sto011" => Titles.DontWantToGraduate,
            "sto012" => Titles.AmbitionOfMonokuma,
            "sto013" => Titles.ReWelcomeToJabberwockIsland,
            "sto014" => Titles.LonelyBattle,
            "sto015" => Titles.AboutHackingGun,
            "sto016" => Titles.MaizonoSayaka,
            "sto017" => Titles.UltimateHighSchoolDetective,
            "sto018" => Titles.MemoriesOfMonokumas,
            "sto019" => Titles.FinalBattle,
            "sto020" => Titles.Epilogue,
            "sto097" => Titles.GameOver2,
            "sto098" => Titles.GameOver,
            "sto099" => Titles.FirstFestival,
            _ => Titles.None
        };
    }
}

public class FriendEvent : Event, IEventGalleryEvent
{
    /// <summary>
    /// Holds the ids fri995 to fri999 as one group. Contains checks on it are exact ordinal string
    /// matches.
    /// </summary>
    public static readonly HashSet<string> GeneralEvents = new()
    {
        "fri995",
        "fri996", 
        "fri997",
        "fri998", 
        "fri999"
    };
    
    public string Name { get; }
    public string MainCharacter { get; }
    /// <summary>
    /// The constructor replaces this initial empty list with the caller's list by reference. Later
    /// changes the caller makes to that list show up here, and a null argument leaves the property
    /// null.
    /// </summary>
    public List<string> AppearCharacters { get; } = new();

    public FriendEvent(string eventId, int hash, string name, string mainCharacter, List<string> appearCharacters)
    {
        Id = eventId;
        EngineId = hash;
        SaveId = StableHash(eventId);
        Kind = Kinds.Friend;
        Name = name;
        MainCharacter = mainCharacter;
        AppearCharacters = appearCharacters;
    }
    
    public string GetEventId()
    {
        return Id;
    }

    /// <summary>
    /// Looks up text in the Event language group using the id as key. A result equal to the id
    /// itself is treated as a missing entry: the id is logged and the constructor-supplied Name is
    /// returned instead. The Sr, Ur and Season versions below work the same way.
    /// </summary>
    public string GetEventName()
    {
        string name = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Event, Id);
        if(Id == name)
        {
            UnityEngine.Debug.Log(Id + " not in dictionary");
            return Name;
        }
        return name;
    }
}

public class SrEvent : Event, IEventGalleryEvent
{
    /// <summary>
    /// An inclusive turn window: index 0 is the first turn and index 1 is the last, which is also
    /// the forced turn.
    /// </summary>
    public static readonly List<int> Turn = new()
    {
        8, 10
    };
    
    public string Name { get; }
    public string MainCharacterId { get; }

    public SrEvent(string eventId, int hash, string name, string mainCharacterId)
    {
        Id = eventId;
        EngineId = hash;
        SaveId = StableHash(eventId);
        Kind = Kinds.Sr;
        Name = name;
        MainCharacterId = mainCharacterId;
    }
    
    /// <summary>
    /// Returns false outside turns 8 to 10 and always true on turn 10. On turns 8 and 9 it is true
    /// only when Next(100) gives 51–99, which is 49 of 100 values. A turn-9 roll of 50 gives false.
    /// Each call builds a new Random, so two calls for the same turn can disagree.
    /// </summary>
    public static bool IsSrTurn(int turn)
    {
        return turn >= Turn[0] && turn <= Turn[1] && (turn == Turn[1] || new System.Random().Next(100) > 50);
    }
    
    public string GetEventId()
    {
        return Id;
    }

    public string GetEventName()
    {
        string name = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Event, Id);
        if(Id == name)
        {
            UnityEngine.Debug.Log(Id + " not in dictionary");
            return Name;
        }
        return name;
    }
}

public class UrEvent : Event, IEventGalleryEvent
{
    /// <summary>
    /// A single turn number rather than a two-entry window like the Sr and season lists.
    /// </summary>
    public static readonly int Turn = 48;
    
    public string Name { get; }
    public string MainCharacterId { get; }

    public UrEvent(string eventId, int hash, string name, string mainCharacterId)
    {
        Id = eventId;
        EngineId = hash;
        SaveId = StableHash(eventId);
        Kind = Kinds.Ur;
        Name = name;
        MainCharacterId = mainCharacterId;
    }
    
    public string GetEventId()
    {
        return Id;
    }

    public string GetEventName()
    {
        string name = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Event, Id);
        if(Id == name)
        {
            UnityEngine.Debug.Log(Id + " not in dictionary");
            return Name;
        }
        return name;
    }
}

public class SeasonEvent : Event, IEventGalleryEvent
{
    /// <summary>
    /// None plus three colours. These are the values the three season choices can take.
    /// </summary>
    public enum Fragment
    {
        None,
        Red,
        Blue,
        Green,
    }

    public enum SubKinds
    {
        None,
        FirstSeason,
        SecondSeason,
        ThirdSeason,
    }
    
    /// <summary>
    /// Each season list is an inclusive window with the same layout as SrEvent.Turn. FirstBugSeason
    /// repeats the Sr window of 8 to 10. Turns 29 and 30 fall inside both SecondSeason and
    /// ThirdBugSeason, so both checks can pass on the same turn.
    /// </summary>
    public static readonly List<int> FirstSeason = new()
    {
        14, 16
    };
    
    public static readonly List<int> SecondSeason = new()
    {
        29, 31
    };
    
    public static readonly List<int> ThirdSeason = new()
    {
        44, 46
    };
    
    public static readonly List<int> FirstBugSeason = new()
    {
        8, 10
    };
    
    public static readonly List<int> SecondBugSeason = new()
    {
        18, 20
    };
    
    public static readonly List<int> ThirdBugSeason = new()
    {
        28, 30
    };

    public SubKinds SubKind { get; }
    public string Name { get; }
    public Fragment FirstChoice { get; }
    public Fragment SecondChoice { get; }
    public Fragment ThirdChoice { get; }
    public const int GainValue = 10;

    /// <summary>
    /// Stores the sub-kind and the three choice fragments in order, with no check that they differ.
    /// </summary>
    public SeasonEvent(string eventId, int hash, SubKinds sub, string name, Fragment first, Fragment second, Fragment third)
    {
        Id = eventId;
        EngineId = hash;
        SaveId = StableHash(eventId);
        Kind = Kinds.Season;
        SubKind = sub;
        Name = name;
        FirstChoice = first;
        SecondChoice = second;
        ThirdChoice = third;
    }
    
    public string GetEventId()
    {
        return Id;
    }

    public string GetEventName()
    {
        string name = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Event, Id);
        if(Id == name)
        {
            UnityEngine.Debug.Log(Id + " not in dictionary");
            return Name;
        }
        return name;
    }

    /// <summary>
    /// All six helpers follow the IsSrTurn pattern over their own window. For example,
    /// IsFirstSeason(16) is always true, 14 or 15 passes on a roll of 51–99, and 13 or 17 is false.
    /// A fresh Random is built on each call.
    /// </summary>
    public static bool IsFirstSeason(int turn)
    {
        return turn >= FirstSeason[0] && turn <= FirstSeason[1] && (turn == FirstSeason[1] || new System.Random().Next(100) > 50);
    }

    public static bool IsSecondSeason(int turn)
    {
        return turn >= SecondSeason[0] && turn <= SecondSeason[1] && (turn == SecondSeason[1] || new System.Random().Next(100) > 50);
    }

    public static bool IsThirdSeason(int turn)
    {
        return turn >= ThirdSeason[0] && turn <= ThirdSeason[1] && (turn == ThirdSeason[1] || new System.Random().Next(100) > 50);
    }
    
    public static bool IsFirstBugSeason(int turn)
    {
        return turn >= FirstBugSeason[0] && turn <= FirstBugSeason[1] && (turn == FirstBugSeason[1] || new System.Random().Next(100) > 50);
    }
    
    public static bool IsSecondBugSeason(int turn)
    {
        return turn >= SecondBugSeason[0] && turn <= SecondBugSeason[1] && (turn == SecondBugSeason[1] || new System.Random().Next(100) > 50);
    }
    
    public static bool IsThirdBugSeason(int turn)
    {
        return turn >= ThirdBugSeason[0] && turn <= ThirdBugSeason[1] && (turn == ThirdBugSeason[1] || new System.Random().Next(100) > 50);
    }
}

public class HappenEvent : Event
{
    public enum Ranks
    {
        None,
        RankA,
        RankB,
        RankC,
        RankEaster,
    }
    
    public enum Titles
    {
        None = -1,
        MonokumasSurgery,
        ThreeBoxes,
        MonokumaThief,
        MonodamBlacksmith,
        MonodamCopy,
        MoneyDistributor,
        MonotarouWhimsical,
        MonofunnyLove,
        MonokidRunaway,
    }
    
    /// <summary>
    /// Signed amounts: the surgery failure value is negative, -10, against +15 for success. The
    /// three box amounts fall 20, 10, 5.
    /// </summary>
    public static int SurgerySuccessValue { get; } = 15;
    public static int SurgeryFailValue { get; } = -10;
    public static int ThreeBoxBigValue { get; } = 20;
    public static int ThreeBoxMiddleValue { get; } = 10;
    public static int ThreeBoxSmallValue { get; } = 5;
    
    public Titles Title { get; }
    /// <summary>
    /// Rank can change after construction through SetRank, while Title stays fixed by the id.
    /// </summary>
    public Ranks Rank { get; private set; }
    
    /// <summary>
    /// Unlike the other types, rank comes from the caller. The title is still worked out from the
    /// id string.
    /// </summary>
    public HappenEvent(string eventId, int hash, Ranks rank)
    {
        Id = eventId;
        EngineId = hash;
        SaveId = StableHash(eventId);
        Kind = Kinds.Happen;
        Rank = rank;
        Title = getType(eventId);
    }

    public void SetRank(Ranks rank)
    {
        Rank = rank;
    }

    /// <summary>
    /// Exact matches for hap000 to hap008. The enum values 0–8 equal the id suffixes, and any other
    /// id gives None.
    /// </summary>
    private Titles getType(string eventId)
    {
        return eventId switch
        {
            "hap000" => Titles.MonokumasSurgery,
            "hap001" => Titles.ThreeBoxes,
            "hap002" => Titles.MonokumaThief,
            "hap003" => Titles.MonodamBlacksmith,
            "hap004" => Titles.MonodamCopy,
            "hap005" => Titles.MoneyDistributor,
            "hap006" => Titles.MonotarouWhimsical,
            "hap007" => Titles.MonofunnyLove,
            "hap008" => Titles.MonokidRunaway,
            _ => Titles.None,
        };
    }
    
}

public class IndividualEvent : Event
{
    public enum Results
    {
        None,
        Hp,
        Str,
        Vit,
        Int,
        End,
        Agl,
        Luk,
    }

    public enum Types
    {
        General,
        IslandFirst,
        IslandSecond,
        IslandThird,
        IslandForth,
        IslandFifth,
    }
    
    /// <summary>
    /// A fixed amount stored as a constant next to the two stat choices.
    /// </summary>
    public const int GrowValue = 5;
    public Types Type { get; }
    public Results FirstChoice { get; }
    public Results SecondChoice { get; }

    /// <summary>
    /// Type and both choices are stored as given. Nothing checks that the first and second choices
    /// differ.
    /// </summary>
    public IndividualEvent(string eventId, int hash, Types type, Results first, Results second)
    {
        Id = eventId;
        EngineId = hash;
        SaveId = StableHash(eventId);
        Kind = Kinds.Individual;
        Type = type;
        FirstChoice = first;
        SecondChoice = second;
    }
}

public class TutorialEvent : Event
{
    /// <summary>
    /// After None = -1, the values 0–3 line up with tut000–tut003 in getType.
    /// </summary>
    public enum Titles
    {
        None = -1,
        EventBattle,
        TrainMode,
        BattleMode,
        Shop
    }

    public Titles Title { get; }

    public TutorialEvent(string eventId, int hash)
    {
        Id = eventId;
        EngineId = hash;
        SaveId = StableHash(eventId);
        Kind = Kinds.Tutorial;
        Title = getType(eventId);
    }
    
    /// <summary>
    /// Exact matches only, so ids past tut003 or in another case give None.
    /// </summary>
    private Titles getType(string eventId)
    {
        return eventId switch
        {
            "tut000" => Titles.EventBattle,
            "tut001" => Titles.TrainMode,
            "tut002" => Titles.BattleMode,
            "tut003" => Titles.Shop,
            _ => Titles.None
        };
    }
}

/// <summary>
/// An immutable bundle of probability settings for one happen rank.
/// </summary>
public class HappenProperty
{
    public HappenEvent.Ranks Rank { get; }
    public float BaseProbability { get; }
    public float Addition { get; }
    public int MaxProbability { get; }

    /// <summary>
    /// Stores the values unchecked: a base above the maximum, or a negative addition, is kept as
    /// given. BaseProbability and Addition are floats, while MaxProbability is an int.
    /// </summary>
    public HappenProperty(HappenEvent.Ranks rank, float baseProbability, float addition, int max)
    {
        Rank = rank;
        BaseProbability = baseProbability;
        Addition = addition;
        MaxProbability = max;
    }
}
