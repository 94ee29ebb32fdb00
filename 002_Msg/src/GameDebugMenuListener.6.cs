/*
 * Debug-menu handlers that let a tester change training-mode state directly: unlock shop scrolls,
 * spawn NPCs, wipe or re-import save data, change turns and game speed, set levels and effects,
 * trigger encounters and clear bosses. Each public method builds a list of labels and passes it to
 * DebugMenu.OpenTree with a callback that takes the chosen index. Submenus are opened from inside
 * those callbacks, so ScIkuseiData and ScIkuseiOther act as entry points that branch into the
 * other handlers. Most callbacks act on the shared singletons DRAGameMaster.Instance,
 * MonoSingleton<DRAUserData>.Instance and TalentPlanGame.Instance, then refresh UI and save. The
 * callbacks match the chosen label against string literals, so the labels and the case strings
 * have to stay identical.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using VellalixLaplacianSystem;
using Google.ProtocolBuffers;

public partial class GameDebugMenuListener
{
    /// <summary>
    /// Each choice unlocks one scroll: it writes an "unlocked" byte file for the chosen role, marks
    /// that role's monster as killed, and raises the highest battle level just past that stage's
    /// threshold.
    /// </summary>
    public static void ScIkuseiShop()
    {
        string[] items = new string[] { "虎の巻がショップで販売開始".D().Text, "蛇の巻がショップで販売開始".D().Text, "鳥の巻がショップで販売開始".D().Text, "馬の巻がショップで販売開始".D().Text, "人の巻がショップで販売開始".D().Text };
        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            var item = items[n];

            // These defaults are what the code goes on to use when no case matches the chosen
            // label, giving level 1 and the SHIMA_1 role.
            var monokeLevel = 0;
            var monokeRole = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO;
            switch (item)
            {
                case "虎の巻がショップで販売開始":
                    monokeLevel = 20;
                    monokeRole = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO;
                    // Stores the text "unlocked" under the persistent data path in a per-role .dat
                    // file; filePath is declared here and reused by the later cases, because all
                    // switch sections share one scope.
                    var filePath = Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO.dat");
                    SimpleSaveTextFile.StockTextInMemory(filePath, "unlocked", SimpleDirRoot.PersistentDataPath,
                        SimpleFileActionTypes.Byte);
                    
                    break;
                case "蛇の巻がショップで販売開始":
                    monokeLevel = 40;
                    monokeRole = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO;
                    filePath = Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO.dat");
                    SimpleSaveTextFile.StockTextInMemory(filePath, "unlocked", SimpleDirRoot.PersistentDataPath,
                        SimpleFileActionTypes.Byte);
                    break;
                case "鳥の巻がショップで販売開始":
                    monokeLevel = 60;
                    monokeRole = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO;
                    filePath = Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO.dat");
                    SimpleSaveTextFile.StockTextInMemory(filePath, "unlocked", SimpleDirRoot.PersistentDataPath,
                        SimpleFileActionTypes.Byte);
                    break;
                case "馬の巻がショップで販売開始":
                    monokeLevel = 80;
                    monokeRole = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO;
                    filePath = Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO.dat");
                    SimpleSaveTextFile.StockTextInMemory(filePath, "unlocked", SimpleDirRoot.PersistentDataPath,
                        SimpleFileActionTypes.Byte);
                    break;
                case "人の巻がショップで販売開始":
                    monokeLevel = 100;
                    monokeRole = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO;
                    filePath = Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO.dat");
                    SimpleSaveTextFile.StockTextInMemory(filePath, "unlocked", SimpleDirRoot.PersistentDataPath,
                        SimpleFileActionTypes.Byte);
                    break;
            }
            // Moves the level one past the stage threshold, so for example the 虎 choice ends with
            // 20 + 1 = 21 and the 人 choice with 101.
            monokeLevel += 1;

            // The Contains guard keeps the killed list free of duplicates, so a repeat choice adds
            // no second progress point.
            if (!VellalixManager.Instance.KilledMonokemono.Contains((int)monokeRole))
            {
                VellalixManager.Instance.KilledMonokemono.Add((int)monokeRole);
                
                VellalixManager.Instance.AddVellalixProgress(104, 1, true);
            }

            // Only raises the record; if the player's highest battle level is already 21 or more,
            // choosing 虎 leaves it as it is.
            if (MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel < monokeLevel)
            {
                MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleHighestLevel(monokeLevel);
            }
        });
    }

    /// <summary>
    /// Maps the chosen label to a count from 1 to 6 and passes it to MoveNPCToRandomMasu.
    /// </summary>
    public static void ScSetNewNpc()
    {
        string[] items = new string[] { "NPC1人生成".D().Text, "NPC2人生成".D().Text,"NPC3人生成".D().Text,"NPC4人生成".D().Text,"NPC5人生成".D().Text,"NPC6人生成".D().Text };
        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
           var item = items[n];
           // Falls back to 1 when no label matches.
           var NPCNumber = 1;
           switch (item)
           {
               case "NPC1人生成":
                   NPCNumber = 1;
                   break; 
               case "NPC2人生成":
                   NPCNumber = 2;
                   break; 
               case "NPC3人生成":
                   NPCNumber = 3;
                   break; 
               case "NPC4人生成":
                   NPCNumber = 4;
                   break; 
               case "NPC5人生成":
                   NPCNumber = 5;
                   break; 
               case "NPC6人生成":
                   NPCNumber = 6;
                   break; 
           }
           CharacterMoveDirectionHint.Instance.MoveNPCToRandomMasu(NPCNumber,1);
        });
    }

    /// <summary>
    /// Each choice calls DeleteUserData with its own set of flags and then saves both the
    /// DRAUserData and the DRAManager copies of PlayerData before clearing the debug log. The last
    /// two choices work on the files named in VellalixManager.RootKeys instead.
    /// </summary>
    public static void ScGameDataClear()
    {
        string[] items = new string[]
        {
            "データを全消去".D().Text,
            "バトルデータ全消去".D().Text, 
            "キャラデータを全消去".D().Text, 
            "キャラカードデータを全消去".D().Text, 
            "プレゼントデータを全消去".D().Text, 
            "育成チュートリアルデータを全消去".D().Text, 
            "バグ世界記録リセット".D().Text, 
            "古い分散データをまとめて読み込む".D().Text, 
            "古い分散データを全削除".D().Text 
        };

        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
           var item = items[n];
           switch (item)
           {
               case "データを全消去":
                   // With no arguments, DeleteUserData uses its own default flags; the other cases
                   // pass explicit flags whose counts differ between calls.
                   DRAUserData.GetInstance().PlayerData.DeleteUserData();
                   DRAUserData.GetInstance().PlayerData.DoSave();
                    DRAManager.Instance.PlayerData.DoSave();
                    DebugMenu.TMClear();
                   break;
               case "バトルデータ全消去":
                   DRAUserData.GetInstance().PlayerData.DeleteUserData(true,true,true,false, false, false, false, false, false);
                    DRAUserData.GetInstance().PlayerData.DoSave();
                    DRAManager.Instance.PlayerData.DoSave();
                    DebugMenu.TMClear();
                               
                    break;
               case "キャラデータを全消去":
                   DRAUserData.GetInstance().PlayerData.DeleteUserData(true,true,true,false, true, true,false, false, false);
                    DRAUserData.GetInstance().PlayerData.DoSave();
                    DRAManager.Instance.PlayerData.DoSave();
                    DebugMenu.TMClear();
                   break;
               case "キャラカードデータを全消去":
                   DRAUserData.GetInstance().PlayerData.DeleteUserData(false, false, false, false, true, false);
                    DRAUserData.GetInstance().PlayerData.DoSave();
                    DRAManager.Instance.PlayerData.DoSave();
                    DebugMenu.TMClear();
                   break;
               case "プレゼントデータを全消去":
                   DRAUserData.GetInstance().PlayerData.DeleteUserData(false, false, false, true, false, false);
                   // The present choice also empties PresentData directly, in addition to its
                   // DeleteUserData flags.
                   PlayerData.GetInstance().PresentData.ClearItem();
                   DRAUserData.GetInstance().PlayerData.DoSave();
                   DRAManager.Instance.PlayerData.DoSave();
                   DebugMenu.TMClear();
                   break;
               case "育成チュートリアルデータを全消去":
                   DRAUserData.GetInstance().PlayerData.DeleteUserData(false, false, false, false, false, false, false, false);
                   // This choice passes all-false flags to DeleteUserData, so the actual clearing
                   // here comes from ClearIkuseiTutorial.
                   PlayerData.GetInstance().TutorialData.ClearIkuseiTutorial();
                   DRAUserData.GetInstance().PlayerData.DoSave();
                   DRAManager.Instance.PlayerData.DoSave();
                   DebugMenu.TMClear();
                   break;
               case "バグ世界記録リセット":
                   DRAUserData.GetInstance().PlayerData.DeleteUserData(false, false, false, false, false, false, false, true, false);
                   DRAUserData.GetInstance().PlayerData.DoSave();
                   DRAManager.Instance.PlayerData.DoSave();
                   DebugMenu.TMClear();
                   break;
               case "古い分散データをまとめて読み込む":
                   // Skips root keys that have no file, then parses each existing file as a
                   // protobuf-coded StateValueTable and appends it to the manager's StateValue
                   // list.
                   foreach (var rootKey in VellalixManager.RootKeys)
                   {
                       if(!SimpleFileAccess.IsExist(rootKey)) continue;
                       var data = new StateValueTable(1024);
                        using (var filestream = new FileStream(rootKey, FileMode.Open, FileAccess.ReadWrite))
                        {
                            using (var codedInputStream = new CodedInputStream(filestream))
                            {
                                // Passes -1 to LimitChunkSize before the table is read from the
                                // stream.
                                codedInputStream.LimitChunkSize(-1);
                                // The table built from the stream replaces the 1024-sized one
                                // created above, and it is this parsed table that gets appended.
                                data = new StateValueTable(codedInputStream);
                            }
                        }
                       VellalixManager.Instance.StateValue.Add(data);
                   }
                   DebugMenu.TMClear();
                   break;
               case "古い分散データを全削除":
                   // Removes only files that exist; the in-memory StateValue list is left as it
                   // is.
                   foreach (var rootKey in VellalixManager.RootKeys)
                   {
                       if(!SimpleFileAccess.IsExist(rootKey)) continue;
                         SimpleFileAccess.Delete(rootKey);
                   }
                   DebugMenu.TMClear();
                   break;
           }
        });
    }
    
    /// <summary>
    /// Top-level training debug menu that routes each label to its submenu.
    /// </summary>
    public static void ScIkuseiData()
    {
        string[] items = new string[]
        {
            "ザ・ワールド".D().Text,
            "ステータス".D().Text, 
            "装備系".D().Text, 
            "スキル".D().Text, 
            "出会う系".D().Text, 
            "バトル".D().Text, 
            "道具（サイコロ、カード、通貨）".D().Text, 
            "ダンジョン".D().Text, 
            "ランダム宝箱".D().Text, 
            "その他".D().Text
        };

        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            var item = items[n];

            // Every submenu except "バトル" needs a running DRAGameMaster; without one the choice
            // does nothing.
            if (DRAGameMaster.Instance == null && item != "バトル")
            {
                return;
            }
            
            switch (item)
            {
                case "ザ・ワールド":
                    ChangeTurn();
                    break;
                case "ステータス":
                    ScIkuseiStatusManu();
                    break;
                case "装備系":
                    ScIkuseiEquipment();
                    break;
                case "スキル":
                    ScIkuseiSkill();
                    break;
                case "出会う系":
                    ScIkuseiDeau();
                    break;
                case "バトル":
                    ScIkuseiBattle();
                    break;
                case "道具（サイコロ、カード、通貨）":
                    ScIkuseiItem();
                    break;
                case "ダンジョン":
                    ScIsland();
                    break;
                case "ランダム宝箱":
                    ScIkuseiRandomTeasure();
                    break;
                case "その他":
                    ScIkuseiOther();
                    break;
            }
        });
    }

    /// <summary>
    /// Spends turns through CostGameTurnSilent or sets Time.timeScale, then refreshes the training
    /// UI.
    /// </summary>
    public static void ChangeTurn()
    {
        string[] items = new string[] { "次のターン終わる".D().Text, "1ターンコスト".D().Text, "5ターンコスト".D().Text, "通常ゲーム速度".D().Text, "ゲーム速度2倍".D().Text, "ゲーム速度3倍".D().Text};

        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            // This early return also blocks the game-speed options when no DRAGameMaster exists,
            // even though they only touch Time.timeScale.
            if (DRAGameMaster.Instance == null)
            {
                return;
            }
             var item = items[n];

            switch (item)
            {
                case "次のターン終わる":
                    if (DRAGameMaster.Instance != null)
                    {
                        // A cost of 999 is used to end the current turn, and the menu is hidden
                        // afterward so the game can be seen going on.
                        DRAGameMaster.Instance.CostGameTurnSilent(999);
                    }
                    DebugMenu.Instance.Hide();
                    break;                
                case "1ターンコスト":                
                    if (DRAGameMaster.Instance != null)
                    {
                        DRAGameMaster.Instance.CostGameTurnSilent(1);
                    }
                    break;
                case "5ターンコスト":
                    if (DRAGameMaster.Instance != null)
                    {
                        DRAGameMaster.Instance.CostGameTurnSilent(5);
                    }
                    break;
                    
                case "通常ゲーム速度":
                    // Time.timeScale scales deltaTime-based updates, so 2f runs those updates
                    // twice as fast; the value holds until another speed is picked.
                    Time.timeScale = 1f;
                    break;
                    
                case "ゲーム速度2倍":
                    Time.timeScale = 2f;
                    break;
                    
                case "ゲーム速度3倍":
                    Time.timeScale = 3f;
                    break;
                    
            }
            
            // Runs after every choice so the turn counter and status UI show the new state.
            if (TalentPlanGame.Instance != null)
            {
                TalentPlanGame.Instance.UpdateAllUi();
                TalentPlanGame.Instance.UpdateTurnText();
            }
        });
    }

    /// <summary>
    /// Builds one menu entry per CardRarity name except the last, labelled with the part after the
    /// final underscore plus " RANK".
    /// </summary>
    public static void ScIkuseiDeau()
    {
        var items = Enum.GetNames(typeof(DraIkuseiEnums.CardRarity)).ToList();
        // Removes the last enum name, so that rarity never appears in the list.
        items.Remove(items.Last());
        items =  items.Select(item => item.Split('_').Last() + " RANK").ToList();

        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            var item = items[n];
            // The menu index is passed on as the rarity, and IkuseiDeau casts it to CardRarity, so
            // list position is used as the enum value.
            IkuseiDeau(n);
        });
    }

    /// <summary>
    /// Lists the NPCs of one rarity by their localized name and starts a match with the one chosen.
    /// </summary>
    public static void IkuseiDeau(int rarity)
    {
        var items = DataConvertBase<CharacterDataManager>.Instance.GetNPCListByCardRarity((DraIkuseiEnums.CardRarity)(rarity));
        // Drops every NPC whose GiveCard is 999 before the names are built, so names and NPCs stay
        // index-aligned.
        items.RemoveAll(item => item.GiveCard == 999);
        var strItems = items.Select(item => DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, item.Name)).ToList();
        // Only the last label is removed and items keeps its full length, so index n still selects
        // items[n]; the final NPC simply cannot be chosen.
        strItems.Remove(strItems.Last());

        DebugMenu.OpenTree("SCテスト".D(), strItems, n =>
        {
            if(!DRAGameMaster.Instance)
            {
                return;
            }

            // Starts the meeting with the chosen NPC, then clears the remembered selection and
            // hides the menu.
            DRAGameMaster.Instance.Player.DoMatchNpc(items[n]);
            

            DebugMenu.Instance.ClearLastSelect();
            DebugMenu.Instance.Hide();
        });
    }

    /// <summary>
    /// Submenu that routes to the level tools or the effect tools.
    /// </summary>
    public static void ScIkuseiStatusManu()
    {
        string[] items = new string[] { "レベル系".D().Text, "ワクワクエフェクト系".D().Text };

        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            var item = items[n];

            switch (item)
            {
                case "レベル系":
                    ScIkuseiCharacterLv();
                    break;
                case "ワクワクエフェクト系":
                    ScIkuseiWakuwakuEffect();
                    break;
            }
            
        });
    }

    /// <summary>
    /// Offers relative level-ups capped at 99 and absolute levels taken from the growth table for
    /// the character's grow type.
    /// </summary>
    public static void ScIkuseiCharacterLv()
    {
        var items = new List<string>();
        items.Add("LevelUp_1");
        items.Add("LevelUp_5");
        items.Add("LevelUp_10");
        
        // The growth table is indexed by level number, and its entries are what the Property's
        // BaseProperty is set from.
        var level = DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType);
        // Starts at 1, so SetLevel runs from 1 to Count-1; with 100 keys, for example, that gives
        // SetLevel_1 to SetLevel_99.
        for (var i = 1; i < level.Keys.Count; i++)
        {
            items.Add("SetLevel_" + i);
        }
        
        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            if(!DRAGameMaster.Instance)
            {
                return;
            }

            // Labels are "Kind_Number", so for example "LevelUp_5" splits into the kind "LevelUp"
            // and the amount 5.
            var pack = items[n].Split('_');
            
            switch (pack.First())
            {
                case "LevelUp":
                    // The current level has to be read before the property pack is replaced, since
                    // the new pack no longer holds it.
                    var nowLv = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv();
                    // A new property pack is created before the base values are set, so nothing
                    // from the old pack is kept.
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property =
                        new CharacterPropertyBase.CharacterSimplePropertyPack();
                    // Clamps to 99; for example, level 95 with LevelUp_10 gives min(105, 99) = 99.
                    nowLv = Math.Min(nowLv + int.Parse(pack.Last()), 99);
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.Set(level[nowLv]);
                    break;
                case "SetLevel":
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property =
                        new CharacterPropertyBase.CharacterSimplePropertyPack();
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.Set(level[int.Parse(pack.Last())]);
                    break;
            }
            
            
            // After any level change, the UI is refreshed, HP is reset to fit the new stats and
            // the training data is saved.
            TalentPlanGame.Instance.UpdateAllUi();
            MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();
            MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
        });
    }

    /// <summary>
    /// Lists every effect from GetAllWakuWakuEffect by its display text, with a reset entry first;
    /// the choice either resets all effects or attaches the matching one.
    /// </summary>
    public static void ScIkuseiWakuwakuEffect()
    {
        var items = new List<string>();
        items.Add("エフェクトを初期化");
        DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().First();

        // Maps each effect's ToString() key to its menu text; the reverse lookup below turns the
        // chosen text back into the key.
        var textConvert = new Dictionary<string, string>()
        {
            { "TurnRecover_10", "毎タ-ン、発言力が10％回復" },
            { "Equipment_Power_10", "装備品の影響値+10％" },
            { "MpRecover_Add_1", "集中力の回復値+1" },
            { "MaxMp_Add_3", "集中力の最大値+3" },
            { "AtkPower_10", "与えるダメ-ジ+10％アップ" },
            { "DamageDecrease_10", "受けるダメ-ジ－10％ダウン" },
            { "Kakusei_Up_20", "覚醒の上昇値+20％アップ" },
            { "MaxDamage_99999", "ダメ-ジの限界値突破 9999⇒99999" },
            { "MaxProperty_999", "パラメ-タの限界値突破 255⇒999" },
        };
        
        var effects = DataConvertBase<CharacterDataManager>.Instance.GetAllWakuWakuEffect();

        for (var i = 0; i < effects.Count; i++)
        {
            // The indexer needs every effect's ToString() to be a key here, or Dictionary throws
            // KeyNotFoundException; labels already in the list are skipped, so each shows once.
            if(items.Contains(textConvert[effects[i].ToString()])) continue;
            items.Add(textConvert[effects[i].ToString()]);
        }
        
        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
           if(!DRAGameMaster.Instance)
           {
               return;
           }

           var item = items[n];

           if (item == "エフェクトを初期化")
           {
               MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.InitializeWakuwakuEffect();
               DebugMenu.TMClear();
           }
           else
           {
               // Finds the key by matching the text; this depends on every value in textConvert
               // being unique.
               var pack = textConvert.FirstOrDefault(x => x.Value == item);
               var key = pack.Key;
               MonoSingleton<DRAUserData>.Instance.IkuseiData.AttachWakuwakuEffect(key);
               DebugMenu.TMClear();
               // Logs the effect key that was attached, after the earlier log text is cleared.
               DebugMenu.PutTMPLog(key);
           }

           // Both branches end by refreshing the UI and saving, so the effect change is kept.
           TalentPlanGame.Instance.UpdateAllUi();
           MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
        });
    }

    /// <summary>
    /// Submenu that routes to the dice, card and coin tools.
    /// </summary>
    public static void ScIkuseiItem()
    {
        string[] items = new string[] { "サイコロ".D().Text, "カード".D().Text, "通貨".D().Text };

        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            var item = items[n];

            switch (item)
            {
                case "サイコロ":
                    ScDice();
                    break;
                case "カード":
                    ScCard();
                    break;
                case "通貨":
                    ScIkuseiCoins();
                    break;
            }

            
        });
    }
    /// <summary>
    /// Grab-bag menu: some labels open further submenus, others change game state right away.
    /// </summary>
    public static void ScIkuseiOther()
    {
        string[] items = new string[]
        {
            "カメラ".D().Text,
            "エフェクト".D().Text, 
            "Mission".D().Text, 
            "バトルモード進行によるショップ解放".D().Text, 
            "NPC生成".D().Text,
            "全ものけものを始末する".D().Text, 
            "隠しボス事前条件をクリア".D().Text, 
            "覚醒テスト".D().Text,
            "果たし状発生ON".D().Text,
            "ショップ襲う勝".D().Text,
            "ラッキー、シャカリキ、投資を発動".D().Text,
            "Camera Scroll down".D().Text, 
            "Camera Scroll up".D().Text, 
                                
        };

        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            var item = items[n];
            switch (item)
            {
                case "カメラ":
                    ScCamera();
                    break;
                case "エフェクト":
                    ScEffect();
                    break;
                case "Mission":
                    ScMission();
                    break;
                case "バトルモード進行によるショップ解放":
                    ScIkuseiShop();
                    break;
                case "NPC生成":
                    ScSetNewNpc();
                    break;
                case "全ものけものを始末する":
                    // Marks the five event bosses as beaten, then adds two copies of card id 29 to
                    // the training card bag.
                    KillAllEventBoss();
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(29).GetSimpleCard());
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(29).GetSimpleCard());
                    break;
                case "隠しボス事前条件をクリア":
                    // Sets the character to the level-99 growth entry, sets the secret-code flag,
                    // beats all event bosses, completes four named missions and adds one card 29.
                    var level = DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType);
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property =
                        new CharacterPropertyBase.CharacterSimplePropertyPack();
                    // This reads level[99] straight from the growth table, so the table must have
                    // a key of 99.
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.Set(level[99]);
                    DRAGameMaster.Instance.isGotSecretCode = true;
                    KillAllEventBoss();
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_hikking1");
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_bugboss1");
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_hikking2");
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_sunahama");
                    TalentPlanGame.Instance.UpdateAllUi();
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(29).GetSimpleCard());
                    break;
                case "覚醒テスト":
                    KakuseiTest();
                    break;
                case "果たし状発生ON":
                    DRAGameMaster.Instance.Player.debugChallenge = true;
                    break;
                case "ショップ襲う勝":
                    // The flag is set only while the equipment shop modal is open, on the instance
                    // FindObjectOfType returns.
                    if (Browser.ExistModal("IkuseEquipmentShopModal"))
                    {
                        var equipModal = UnityEngine.Object.FindObjectOfType<IkuseEquipmentShopModal>();
                        equipModal.DebugAttackWin = true;
                    }                    
                    break;
                case "ラッキー、シャカリキ、投資を発動":
                    // Sets a flag that other code reads; nothing else happens here.
                    DebugHappenBaseSkill = true;
                    break;
                case "Camera Scroll down":
                    // The tween value is not read; the tween only supplies a per-frame OnUpdate
                    // callback for about 0.5 seconds. tmp stays in scope for the "Camera Scroll
                    // up" case as well, since all switch sections share one block.
                    var tmp = 0f;
                    // Each frame moves the camera trace offset downward by PreFrameChangeValue ×
                    // ChangeSpeed × deltaTime, so the total shift is roughly half a second's worth
                    // of that rate whatever the frame rate.
                    DOTween.To(() => tmp, x => tmp = x, 1f, 0.5f).OnUpdate(() =>
                    {
                        DRAGameMaster.Instance.mainGameCameraStateMachine.currentxploreCameraController.AddTraceOffsetPosition(-Vector3.up * GameMainParameter.Instance.CameraZoomPreFrameChangeValue * Time.deltaTime * GameMainParameter.Instance.CameraZoomChangeSpeed, true);
                    });
                    break;
                case "Camera Scroll up":
                    // Reuses the tmp declared in the scroll-down case, resetting it before the
                    // upward tween starts.
                    tmp = 0f;
                    DOTween.To(() => tmp, x => tmp = x, 1f, 0.5f).OnUpdate(() =>
                    {
                        DRAGameMaster.Instance.mainGameCameraStateMachine.currentxploreCameraController.AddTraceOffsetPosition(Vector3.up * GameMainParameter.Instance.CameraZoomPreFrameChangeValue * Time.deltaTime * GameMainParameter.Instance.CameraZoomChangeSpeed, true);
                    });
                    break;
            }
            
        });
    }
    

    /// <summary>
    /// Opens BattleKakuseiModal with a chosen state and language, built from the label parts, and
    /// passes in the character info.
    /// </summary>
    public static void KakuseiTest()
    {
        var items = new[]
        {
            "50%JP".D().Text,
            "100%JP".D().Text, 
            "50%EN".D().Text, 
            "100%EN".D().Text, 
            "50%ZH".D().Text,
            "100%ZH".D().Text, 
        };

        var kakuseiLevel = new Dictionary<string,int>
        {
            {"50",0},
            {"100",1}
        };

        var kakuseiLanguage = new Dictionary<string, int>
        {
            {"JP",0},
            {"EN",1},
            {"ZH",2}
        };
        DebugMenu.OpenTree("SCテスト".D(), items, n =>
        {
            var item = items[n];
            // Splits on '%', so for example "100%ZH" gives "100" → state 1 and "ZH" → language 2.
            var pack = item.Split('%');
            // The two values go into the modal route's query string, and CharacterInfo goes in as
            // the modal parameter.
            Browser.ShowModal(
                $"BattleKakuseiModal?KakuseiState={kakuseiLevel[pack[0]]}&DebugLanguage={kakuseiLanguage[pack[1]]}",
                new ModalOption
                {
                    Param = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo
                }
            );
        });
    }

    /// <summary>
    /// Needs a non-null DRAGameMaster.Instance, since there is no null check here. It records the
    /// five boss masu types as unlocked, updates the matching boss masu in the scene and unlocks
    /// fog areas 2 to 5.
    /// </summary>
    public static void KillAllEventBoss()
    {
        var list = new List<string>()
        {
            MasuType.BattleBoss_10.ToString(),
            MasuType.BattleBoss_20.ToString(),
            MasuType.BattleBoss_30.ToString(),
            MasuType.BattleBoss_40.ToString(),
            MasuType.BattleBoss_50.ToString()
        };

        foreach (var item in list)
        {
            // Skips names already recorded, so calling this twice leaves no duplicates in
            // LastUnlockBossMap.
            if(DRAGameMaster.Instance.LastUnlockBossMap.Contains(item))continue;
            DRAGameMaster.Instance.LastUnlockBossMap.Add(item);
        }

        // Looks through every BattleBossMasu in the loaded scene and calls
        // CheckIfNeedChange(false) on those whose type is one of the five bosses.
        foreach (var masu in MonoBehaviour.FindObjectsOfType<BattleBossMasu>())
        {
            if (list.Contains(masu.masuType.ToString()))
            {
                masu.CheckIfNeedChange(false);
            }
        }
        
        // Unlocks fog areas 2, 3, 4 and 5, one call each.
        DRAGameMaster.Instance.mapLoader.DoUnlockFog(2);
        DRAGameMaster.Instance.mapLoader.DoUnlockFog(3);
        DRAGameMaster.Instance.mapLoader.DoUnlockFog(4);
        DRAGameMaster.Instance.mapLoader.DoUnlockFog(5);
    }
    
    
}
