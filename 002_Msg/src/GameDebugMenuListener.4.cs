/*
 * Debug-menu entries for testing the board game, its currencies, card bag, maps, camera, effects
 * and battle data. Each entry builds an array of labels, hands it to DebugMenu.OpenTree, and gets
 * back the picked index n in a callback. The callback looks up the label at n and switches on it
 * to change game state held by singletons such as DRAGameMaster, DRACoinManager, DRAUserData and
 * GameMainParameter. Most handlers save or refresh the UI after the switch, and several hide the
 * menu. Some entries open a second menu from inside a callback, and the character-unlock helpers
 * share one '|'-separated save string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RSG;
using UnityEngine;

public partial class GameDebugMenuListener
{
    /// <summary>
    /// Lets the tester force a dice result of 0 to 6 with UseCard, or set a multiplier of 2 or 5
    /// and start a throw.
    /// </summary>
    [DebugMenuMethod]
    public static void ScDice()
    {
        // The callback's index n points into this same array, so the order of labels is what ties
        // each menu row to its switch case.
        var itemList = new string[]
        {
            Game.Marker.D("サイコロ0点").Text, 
            Game.Marker.D("サイコロ1点").Text, 
            Game.Marker.D("サイコロ2点").Text, 
            Game.Marker.D("サイコロ3点").Text, 
            Game.Marker.D("サイコロ4点").Text, 
            Game.Marker.D("サイコロ5点").Text, 
            Game.Marker.D("サイコロ6点").Text, 
            Game.Marker.D("サイコロ2倍").Text, 
            Game.Marker.D("サイコロ5倍").Text, 
        };
            
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (int n) => {
            // Unity's overloaded bool conversion makes this false for a missing or destroyed game
            // master, and the pick is then ignored.
            if (!DRAGameMaster.Instance)
            {
                return;
            }

            var item = itemList[n];
            // While canMoveAmount is nonzero the pick is dropped before ClearLastSelect and Hide
            // run, so the menu stays open and nothing changes.
            if (DRAGameMaster.Instance.canMoveAmount != 0)
            {
                return;
            }

            // Cases compare against the raw key literals, so a case runs only when the label's
            // Text equals its key. A label that matches no case still clears the selection and
            // hides the menu below.
            switch (item)
            {
                case "サイコロ0点":	
                    // Each point entry passes its face value straight to UseCard. For example,
                    // "サイコロ3点" calls UseCard(3).
                    DRAGameMaster.Instance.UseCard(0);	
                    break;
                case "サイコロ1点":	
                    DRAGameMaster.Instance.UseCard(1);
                    break;	
                case "サイコロ2点":	 
                    DRAGameMaster.Instance.UseCard(2);	
                    break;	
                case "サイコロ3点":	 
                    DRAGameMaster.Instance.UseCard(3);	
                    break;	
                case "サイコロ4点":	 
                    DRAGameMaster.Instance.UseCard(4);	
                    break;	
                case "サイコロ5点":	 
                    DRAGameMaster.Instance.UseCard(5);	
                    break;	
                case "サイコロ6点":	 
                    DRAGameMaster.Instance.UseCard(6);	
                    break;	
                case "サイコロ2倍":	 
                    // The multiplier is stored before GoThrowDice is called, so it is already set
                    // when the throw starts.
                    DRAGameMaster.Instance.DebugDicepower = 2;	
                    TalentPlanGame.Instance.GoThrowDice();
                    break;	
                case "サイコロ5倍":	 
                    DRAGameMaster.Instance.DebugDicepower = 5;
                    TalentPlanGame.Instance.GoThrowDice();
                    break;
            }
                
            // The last selection is cleared before hiding, and this runs for every pick that got
            // past both early returns.
            MonoSingleton<DebugMenu>.Instance.ClearLastSelect();
            // メニューを閉じる
            MonoSingleton<DebugMenu>.Instance.Hide();
        });
    }

    /// <summary>
    /// Changes the Ikusei coin and the three fragment colours by fixed steps, sets or clears them,
    /// or marks an open skill modal as free to learn. Every pick ends with a UI refresh and a save.
    /// </summary>
    [DebugMenuMethod]
    public static void ScIkuseiCoins()
    {
        var itemList = new string[]
        {
            Game.Marker.D("Jゴールド+100").Text, 
            Game.Marker.D("Jゴールド+500").Text, 
            Game.Marker.D("Jゴールド+1000").Text, 
            Game.Marker.D("Jゴールド+5000").Text, 
            Game.Marker.D("Jゴールド99999").Text, 
            Game.Marker.D("全色カケラ999").Text, 
            Game.Marker.D("赤色カケラ+100").Text, 
            Game.Marker.D("青色カケラ+100").Text, 
            Game.Marker.D("緑色カケラ+100").Text, 
            Game.Marker.D("スキル習得無料(Skill習得画面内必須)").Text, 
            Game.Marker.D("Jゴールドデータ消去").Text, 
            Game.Marker.D("カケラデータ消去").Text, 
            Game.Marker.D("通貨データ消去").Text, 
        };
            
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (int n) => {
                
            var item = itemList[n];
            switch (item)
            {
                case "Jゴールド+100":	
                    // Each add passes 99999 as its third argument, the same number that the
                    // "Jゴールド99999" entry sets outright. The add entries differ only in the amount:
                    // 100, 500, 1000 or 5000.
                    DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Ikusei, 100,99999);
                    break;
                case "Jゴールド+500":	
                    DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Ikusei, 500, 99999);
                    break;	
                case "Jゴールド+1000":	 
                    DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Ikusei, 1000, 99999);
                    break;	
                case "Jゴールド+5000":	 
                    DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Ikusei, 5000, 99999);
                    break;	
                case "Jゴールド99999":	 
                    // Sets the value outright instead of adding to it, so the result is 99999
                    // whatever the coin held before.
                    DRACoinManager.Instance.SetDataByEnum<CoinType>(CoinType.Ikusei, 99999); 
                    break;	
                case "全色カケラ999":	 
                    // All three fragment colours are set one after another, each to 999.
                    DRACoinManager.Instance.SetDataByEnum<FragmentType>(FragmentType.Red, 999); 
                    DRACoinManager.Instance.SetDataByEnum<FragmentType>(FragmentType.Blue, 999); 
                    DRACoinManager.Instance.SetDataByEnum<FragmentType>(FragmentType.Green, 999); 
                    break;
                case "赤色カケラ+100":	
                    // Fragment adds pass 999 as the third argument, the value the all-colours
                    // entry sets.
                    DRACoinManager.Instance.AddDataByEnum<FragmentType>(FragmentType.Red, 100, 999);
                    break;	
                case "青色カケラ+100":	
                    DRACoinManager.Instance.AddDataByEnum<FragmentType>(FragmentType.Blue, 100, 999);
                    break;	
                case "緑色カケラ+100":	
                    DRACoinManager.Instance.AddDataByEnum<FragmentType>(FragmentType.Green, 100, 999);
                    break;
                case "スキル習得無料(Skill習得画面内必須)":	
                    // FindObjectOfType returns null when no CharacterSkillModal is active. In that
                    // case the flag is not set, but the menu is still hidden.
                    var chk = UnityEngine.Object.FindObjectOfType<CharacterSkillModal>();
                    if (chk != null) chk.FreeToLearn = true;	
                    MonoSingleton<DebugMenu>.Instance.Hide();
                    break;	
                case "Jゴールドデータ消去":	
                    // Only the Ikusei coin is zeroed here, while fragments are cleared by the next
                    // entry and everything by ClearIkuseiData.
                    DRACoinManager.Instance.SetDataByEnum<CoinType>(CoinType.Ikusei, 0);
                    break;	
                case "カケラデータ消去":
                    DRACoinManager.Instance.SetDataByEnum<FragmentType>(FragmentType.Red, 0); 
                    DRACoinManager.Instance.SetDataByEnum<FragmentType>(FragmentType.Blue, 0); 
                    DRACoinManager.Instance.SetDataByEnum<FragmentType>(FragmentType.Green, 0); 
                    break;	
                case "通貨データ消去":	 
                    DRACoinManager.Instance.ClearIkuseiData();
                    break;	
            }
                
            // This runs after every pick, matched or not, so the UI is refreshed and IkuseiData is
            // saved with DoSave(true) even when nothing changed.
            TalentPlanGame.Instance.UpdateAllUi();
            MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
        });
    }

    /// <summary>
    /// Fills, replaces, empties or adds single cards in the player's card bag, using every card
    /// whose item name passes the pattern below.
    /// </summary>
    [DebugMenuMethod]
    public static void ScCard()
    {
        var cardList = DataConvertBase<IkuseiCardDataManager>.Instance.GetAllCards();
        // The pattern accepts only ASCII letters, digits and underscores over the whole name.
        // Because of the *, an empty name also matches.
        var rgxCheck = new Regex("^[a-zA-Z0-9_]*$");
        
        // 使わないデータ削除
        cardList.RemoveAll(item => !rgxCheck.IsMatch(item.m_ItemName));
        
        // The three fixed commands take indices 0 to 2, so card rows start at index 3. The default
        // case maps a pick back with n - 3: with these three rows, n = 5 selects cardList[2].
        List<string> itemList = new List<string>
        {
            "ランダムでカード五つまでを取得",
            "ランダムでカード五つを取得(上書き)",
            "持っているカードを全消す"
        };
        // Labels are built after the filter, so each card label lines up with cardList. Each label
        // is the card's localized name followed by "追加".
        itemList = itemList.Concat(cardList.Select(item => DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, item.m_ItemName) + "追加").ToList()).ToList();
        var items = itemList.ToArray();
            
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, (int n) => {
                
            var item = items[n];
                
            // マックス数
            var maxCardCount = DRAGameMaster.Instance.PlayerMaxCardStacks - MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count;
            switch (item)
            {
                case "ランダムでカード五つまでを取得":	
                    // Fills exactly the free slots. UnityEngine.Random.Range with int arguments
                    // excludes the upper bound, so each index falls in 0..Count-1. The picks are
                    // independent, so the same card can come up more than once.
                    for (var i = 0; i < maxCardCount;i++)
                    {
                        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(cardList[UnityEngine.Random.Range(0, cardList.Count)].GetSimpleCard());
                    }
                        
                    // The sound plays only for this fill entry.
                    AudioSystem.PlaySe("V3_SE_156", false);

                    break;
                case "ランダムでカード五つを取得(上書き)":	
                    // Builds a fresh list of PlayerMaxCardStacks random cards and replaces the
                    // whole bag with it, ignoring what was held before.
                    List<IkuseiCardList.SimpleCard> simpleCommonSkillListData = new List<IkuseiCardList.SimpleCard>();
                    for (var i = 0; i < DRAGameMaster.Instance.PlayerMaxCardStacks;i++)
                    {
                        simpleCommonSkillListData.Add(cardList[UnityEngine.Random.Range(0, cardList.Count)].GetSimpleCard());
                    }
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.ReplaceAll(simpleCommonSkillListData);
                    break;
                case "持っているカードを全消す":	
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.ClearAllCard();
                    break;
                default:
                    // A single named card is added only while a slot is free.
                    if (maxCardCount > 0)
                    {
                        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(cardList[n - 3].GetSimpleCard());
                    }
                    break;
            }
                
            // Saves after every pick. TalentPlanGame is checked first, so command buttons are only
            // refreshed when it exists.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
            
            if (TalentPlanGame.Instance)
            {
                TalentPlanGame.Instance.CheckCommandButtons(false);
            }
        });
    }

    /// <summary>
    /// Lists every MapName value and switches the current map to the picked one, entering at
    /// Start_1.
    /// </summary>
    [DebugMenuMethod]
    public static void ScIsland()
    {
        var type = typeof(MapName);
        List<MapName> mapList = new List<MapName>();
        // Enum.GetValues returns the values sorted by their underlying numbers, so the list
        // follows that order.
        foreach (var item in Enum.GetValues(type))
        {
            mapList.Add((MapName)Enum.ToObject(type, item));
        }
        // Each label is the enum member's name passed through Game.Marker.D.
        var list = mapList.Select(map => Game.Marker.D(map.ToString()).Text).ToArray();
            
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), list, (int n) => {
            if (DRAGameMaster.Instance)
            {
                // The entrance type is set before DoSwitchMap is called.
                DRAGameMaster.Instance.mapLoader.PreviousEntranceType = MasuType.Start_1;
                // The index itself is cast to MapName. It names the listed map only when the enum
                // values run 0, 1, 2 and so on, because then list position n holds value n.
                DRAGameMaster.Instance.mapLoader.DoSwitchMap((MapName) n, false, true, true);
                // The menu hides only when a game master exists. Otherwise the pick does nothing.
                MonoSingleton<DebugMenu>.Instance.Hide();
            }
        });
    }

    /// <summary>
    /// Locks or unlocks camera movement, picks a camera mode, or opens the scroll-tuning menu.
    /// </summary>
    [DebugMenuMethod]
    public static void ScCamera()
    {
        var items = new string[]
        {
            Game.Marker.D("カメラ移動_Lock").Text,
            Game.Marker.D("カメラ移動_Unlock").Text,
            Game.Marker.D("通常").Text,
            Game.Marker.D("ダンジョン01").Text,
            Game.Marker.D("ダンジョン02").Text,
            Game.Marker.D("ダンジョン03").Text,
            Game.Marker.D("カスタスクロール調整").Text, 
        };
            
            
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, (int n) => {
            var item = items[n];
            // As in the other menus, a case runs only when the label's Text equals its literal
            // key.
            switch(item)
            {
                case "カメラ移動_Lock":
                    DRAGameMaster.Instance.LockCameraMove();
                    break;
                case "カメラ移動_Unlock":	
                    DRAGameMaster.Instance.UnlockCameraMove();
                    break;
                case "通常":	
                    // Each mode entry sets CurrentCameraMode directly on the camera state machine.
                    DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.OutsideMode;
                    break;
                case "ダンジョン01":	 
                    DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.InsideMode_01;
                    break;
                case "ダンジョン02":
                    DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.InsideMode_02;
                    break;
                case "ダンジョン03":
                    DRAGameMaster.Instance.mainGameCameraStateMachine.CurrentCameraMode = CameraMode.InsideMode_03;
                    break;
                case "カスタスクロール調整":	
                    // Opens a nested menu. The state changes below still run straight away,
                    // without waiting for a pick in it.
                    changeCameraScrollSetting();
                    break;
            }
            // After every pick, unmatched ones included, the state machine moves to the normal
            // state and then to the explore-map state, in that order.
            DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToNormalState();
            DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToExploreMapState();
        });
    }

    /// <summary>
    /// Nested menu that steps three camera scroll parameters on GameMainParameter and logs their
    /// values afterwards.
    /// </summary>
    private static void changeCameraScrollSetting()
    {
        var items = new string[]
        {
            Game.Marker.D("現在の設定").Text,
            Game.Marker.D("カメラスクロール速度(Touch)+1").Text,
            Game.Marker.D("カメラスクロール速度(Touch)+5").Text,
            Game.Marker.D("カメラスクロール速度(Touch)-1").Text,
            Game.Marker.D("カメラスクロール速度(Touch)-5").Text,
            Game.Marker.D("カメラスクロール速度(GamePad)+0.1").Text,
            Game.Marker.D("カメラスクロール速度(GamePad)+0.5").Text,
            Game.Marker.D("カメラスクロール速度(GamePad)-0.1").Text,
            Game.Marker.D("カメラスクロール速度(GamePad)-0.5").Text,
            Game.Marker.D("スクロールした後勢いの続ける時間(Touch)+0.1").Text,
            Game.Marker.D("スクロールした後勢いの続ける時間(Touch)+0.5").Text,
            Game.Marker.D("スクロールした後勢いの続ける時間(Touch)-0.1").Text,
            Game.Marker.D("スクロールした後勢いの続ける時間(Touch)-0.5").Text,
        };

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, (int n) =>
        {
            // The pick is ignored when no GameMainParameter instance exists.
            if (GameMainParameter.Instance == null)
                return;
            var item = items[n];
            // The flag starts true so the values are logged after the change. The "現在の設定" entry
            // logs them itself and clears the flag, so they are printed only once.
            bool SkipLOG = true;
            switch(item)
            {
                case "現在の設定":	
                    DebugMenu.PutTMPLog($"Touch Scroll Speed:{GameMainParameter.Instance.GameCameraScrollSpeed}");
                    DebugMenu.PutTMPLog($"GamePad Scroll Speed:{GameMainParameter.Instance.GameCameraGamePadScrollSpeed}");
                    DebugMenu.PutTMPLog($"Scroll Dump Duration:{GameMainParameter.Instance.GameCameraScrollDumpDuration}");
                    SkipLOG = false;
                    break;
                case "カメラスクロール速度(Touch)+1":	
                    // No bound is applied, so repeated decrements can take a speed to zero or
                    // below. For example, 3 minus 5 gives -2.
                    GameMainParameter.Instance.GameCameraScrollSpeed++;
                    break;
                case "カメラスクロール速度(Touch)+5":	 
                    GameMainParameter.Instance.GameCameraScrollSpeed += 5;
                    break;
                case "カメラスクロール速度(Touch)-1":	 
                    GameMainParameter.Instance.GameCameraScrollSpeed--;
                    break;
                case "カメラスクロール速度(Touch)-5":	 
                    GameMainParameter.Instance.GameCameraScrollSpeed -= 5;
                    break;
                case "カメラスクロール速度(GamePad)+0.1":	
                    // Gamepad speed and dump duration are floats. Because 0.1f is not exact in
                    // binary, repeated steps can show small rounding in the logged values.
                    GameMainParameter.Instance.GameCameraGamePadScrollSpeed += 0.1f;
                    break;
                case "カメラスクロール速度(GamePad)+0.5":	
                    GameMainParameter.Instance.GameCameraGamePadScrollSpeed += 0.5f;
                    break;
                case "カメラスクロール速度(GamePad)-0.1":	
                    GameMainParameter.Instance.GameCameraGamePadScrollSpeed -= 0.1f;
                    break;
                case "カメラスクロール速度(GamePad)-0.5":
                    GameMainParameter.Instance.GameCameraGamePadScrollSpeed -= 0.5f;
                    break;
                case "スクロールした後勢いの続ける時間(Touch)+0.1":	 
                    GameMainParameter.Instance.GameCameraScrollDumpDuration += 0.1f;
                    break;
                case "スクロールした後勢いの続ける時間(Touch)+0.5":	 
                    GameMainParameter.Instance.GameCameraScrollDumpDuration += 0.5f;
                    break;
                case "スクロールした後勢いの続ける時間(Touch)-0.1":
                    GameMainParameter.Instance.GameCameraScrollDumpDuration -= 0.1f;
                    break;
                case "スクロールした後勢いの続ける時間(Touch)-0.5":	 
                    GameMainParameter.Instance.GameCameraScrollDumpDuration -= 0.5f;
                    break;
            }
            // Also runs for a label that matched no case, printing the values unchanged.
            if (SkipLOG)
            {
                DebugMenu.PutTMPLog($"Touch Scroll Speed:{GameMainParameter.Instance.GameCameraScrollSpeed}");
                DebugMenu.PutTMPLog($"GamePad Scroll Speed:{GameMainParameter.Instance.GameCameraGamePadScrollSpeed}");
                DebugMenu.PutTMPLog($"Scroll Dump Duration:{GameMainParameter.Instance.GameCameraScrollDumpDuration}");
            }
        });
    }

    /// <summary>
    /// Spawns one chosen particle effect, or every effect whose name has exactly one underscore.
    /// When effects come from asset bundle files, their textures are loaded first.
    /// </summary>
    [DebugMenuMethod]
    public static void ScEffect()
    {
        // "All" takes index 0 and the particle names follow in the order the dictionary enumerates
        // its values, which a Dictionary does not guarantee.
        var items = new[] {"All"};
        items = items.Concat(DataConvertBase<EffectDataManager>.Instance.ParticleDataDictionary.Values.Select(item => item.Name).ToArray()).ToArray();
            
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, (n) =>
        {
            var item = items[n];
                switch(item)
                {
                    case "All":
                        // Keeps names with exactly one underscore. For example, "ab_cd" qualifies,
                        // "ab_cd_ef" does not, and "All" has none.
                        var batchList = items.ToList().Where(aa => Regex.Matches(aa, "_").Count == 1).ToList();
                        // With bundle files, every texture for the batch, including sub-particle
                        // textures, is requested before anything spawns.
                        if (GameSetting.UseEffectAbFile)
                        {
                            List<Promise<bool>> promiseList = new List<Promise<bool>>();
                            // This uses the same one-underscore filter as batchList, so the
                            // textures loaded are the ones spawned later.
                            foreach (var batchName in items.ToList().Where(i => Regex.Matches(i, "_").Count == 1))
                            {
                                Promise<bool> textLoadPromise = new Promise<bool>();
                                    
                                var batchEffectData = DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleName(batchName);
                                // Each load is given its own new promise, and that promise is what
                                // gets collected. The value returned by AsPromise is not kept.
                                MonoSingleton<EffectSpawnManager>.Instance.LoadTempEffectTextureFromAbFile(textLoadPromise, batchEffectData.TextureName).AsPromise();
                                promiseList.Add(textLoadPromise);

                                // Sub-particles are looked up by ID and their textures join the
                                // same wait list.
                                if (batchEffectData.SubParticleIdList.Count > 0)
                                {
                                    foreach (var sub in batchEffectData.SubParticleIdList)
                                    {
                                        Promise<bool> subTextLoadPromise = new Promise<bool>();
                                        var subEffectData = DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleId(sub);
                                        MonoSingleton<EffectSpawnManager>.Instance.LoadTempEffectTextureFromAbFile(subTextLoadPromise, subEffectData.TextureName).AsPromise();
                                        promiseList.Add(subTextLoadPromise);
                                    }
                                }
                            }
                                
                            // RSG's Promise.All resolves once every collected promise resolves. If
                            // any of them rejects, this Then callback does not run and nothing
                            // spawns.
                            Promise<bool>.All(promiseList).Then((res) =>
                            {
                                MonoSingleton<EffectSpawnManager>.Instance.SpawnEffectByList(batchList);
                                MonoSingleton<DebugMenu>.Instance.Hide();
                            });
                        }
                        else
                        {
                            // Without bundle files the batch spawns at once.
                            MonoSingleton<EffectSpawnManager>.Instance.SpawnEffectByList(items.ToList().Where(aa => Regex.Matches(aa, "_").Count == 1).ToList());
                            MonoSingleton<DebugMenu>.Instance.Hide();
                        }
                        break;
                    default:
                        if (GameSetting.UseEffectAbFile)
                        {
                            // The single-effect path mirrors the batch path: the main texture and
                            // every sub-particle texture are loaded before spawning.
                            List<Promise<bool>> promiseList = new List<Promise<bool>>();
                            Promise<bool> textLoadPromise = new Promise<bool>();
                                    
                            var batchEffectData = DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleName(item);
                            MonoSingleton<EffectSpawnManager>.Instance.LoadTempEffectTextureFromAbFile(textLoadPromise, batchEffectData.TextureName).AsPromise();
                            promiseList.Add(textLoadPromise);

                            if (batchEffectData.SubParticleIdList.Count > 0)
                            {
                                foreach (var sub in batchEffectData.SubParticleIdList)
                                {
                                    Promise<bool> subTextLoadPromise = new Promise<bool>();
                                    var subEffectData = DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleId(sub);
                                    MonoSingleton<EffectSpawnManager>.Instance.LoadTempEffectTextureFromAbFile(subTextLoadPromise, subEffectData.TextureName).AsPromise();
                                    promiseList.Add(subTextLoadPromise);
                                }
                            }
                                
                            Promise<bool>.All(promiseList).Then((res) =>
                            {
                                // The effect spawns at Vector2.zero once all its textures have
                                // loaded.
                                MonoSingleton<EffectSpawnManager>.Instance.SpawnEffect(item, Vector2.zero, true);
                            });
                        }
                        else
                        {
                            MonoSingleton<EffectSpawnManager>.Instance.SpawnEffect(item, Vector2.zero, true);
                        }

                        break;
                }
                // This runs straight after the switch, so the menu hides before any asynchronous
                // load finishes. The All path then calls Hide a second time.
                MonoSingleton<DebugMenu>.Instance.Hide();
        });
    }

    /// <summary>
    /// Battle-data menu. Each label forwards to a static method of this class named after the
    /// entry.
    /// </summary>
    [DebugMenuMethod]
    public static void ScBattleData()
    {
        var items = new string[]
        {
            Game.Marker.D("全員育成済み").Text,
            Game.Marker.D("バトル装備").Text,
            Game.Marker.D("バトル素材").Text,
            Game.Marker.D("ステータス調整（ステータス画面だけで操作できる）").Text,
            Game.Marker.D("モノクマ試練階層解放").Text,
            Game.Marker.D("調整用データを読み込む").Text,
            Game.Marker.D("バトルミッション設定").Text,
        };

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, (n) => {
            
            var item = items[n];
            switch (item)
            {
                case "全員育成済み":	
                    ScAllCharacterFinishIkusei();
                    break;	
                case "バトル装備":	 
                    ScBattleEquipment();
                    break;	
                case "バトル素材":	
                    ScElement();
                    break;	
                case "ステータス調整（ステータス画面だけで操作できる）":
                    ScBattleStatus();
                    break;
                case "モノクマ試練階層解放":	 
                    ScBattleLevelRelease();
                    break;	
                case "調整用データを読み込む":
                    ScBattlePartyMemberData();
                    break;
                case "バトルミッション設定":
                    ScBattleMissionSetting();
                    break;
            }
        });

    }

    /// <summary>
    /// Unlocks all characters, then records every character at all four rarities as raised to level
    /// 10, 30, 90 or 100.
    /// </summary>
    public static void ScAllCharacterFinishIkusei()
    {
        string[] levelItems = new string[]
        {
            Game.Marker.D("全員Lv10育成済み").Text,
            Game.Marker.D("全員Lv30育成済み").Text,
            Game.Marker.D("全員Lv90育成済み").Text,
            Game.Marker.D("全員Lv100育成済み").Text
        };
        
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), levelItems, (n) =>
        {
            UnlockAllCharacter();
            
            // The switch maps index to level: 0 gives 10, 1 gives 30, 2 gives 90 and 3 gives 100.
            // The starting value 1 is used only for an index outside 0 to 3.
            int lv = 1;
            switch (n)
            {
                case 0:
                    lv = 10;
                    break;
                case 1:
                    lv = 30;
                    break;
                case 2:
                    lv = 90;
                    break;
                case 3:
                    lv = 100;
                    break;
            }
            
            // The saved list is read once, and every DoUnlockCharacter call appends to it through
            // ref. It is then written back.
            var data = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            foreach (var user in DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary())
            {
                // Casts 0 to 3 to CardRarity, covering four rarity values for each character.
                for (int i = 0; i < 4; i++)
                {
                    DoUnlockCharacter(new UnlockCharacterData()
                    {
                        M_id = user.m_ID,
                        CardRarity = (DraIkuseiEnums.CardRarity)i,
                        Lv = lv
                    }, ref data);
                }
            }
            // The updated string is first stocked in memory and then persisted by StoreSaveData,
            // in that order.
            SimpleSaveTextFile.StockTextInMemory("EndIkuseiChara.dat", data, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            SimpleSaveTextFile.StoreSaveData();
            
            MonoSingleton<DebugMenu>.Instance.Hide();
        });
    }

    /// <summary>
    /// Unlocks characters at level 1, one rarity each, until amount runs out, and stocks the list
    /// in memory without calling StoreSaveData.
    /// </summary>
    public static void UnlockCharacterWithAmount(int amount)
    {
        var data = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        foreach (var user in DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary())
        {
            for (int i = 0; i < 4; i++)
            {
                DoUnlockCharacter(new UnlockCharacterData()
                {
                    M_id = user.m_ID,
                    CardRarity = (DraIkuseiEnums.CardRarity)i,
                    Lv = 1
                }, ref data);
                // While amount is positive, only rarity 0 is unlocked before the inner loop
                // breaks. For example, amount 2 covers the first two characters, each at rarity 0.
                if (amount > 0)
                {
                    amount--;
                    break;
                }
            }

            // When amount starts at 0, the first character gets all four rarities and the outer
            // loop then stops. A negative amount never reaches 0, so every character gets all
            // four.
            if (amount == 0)
            {
                break;
            }
        }
        SimpleSaveTextFile.StockTextInMemory("EndIkuseiChara.dat", data, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }
    /// <summary>
    /// Adds one character at one rarity to the save string if it is not already there, then sets
    /// its stats from the growth table at the given level and saves it.
    /// </summary>
    public static void DoUnlockCharacter(UnlockCharacterData data, ref string endIkuseiCharaData)
    {
        // An ID of -1 is rejected with a warning, and the string is left as it was.
        if (data.M_id == -1)
        {
            Debug.LogWarning("有効ではないDebug Character Unlock Data");
            return;
        }
        
        var userData = new DRAUserData.CharacterIkuseiData();
        userData.SetIkuseiCharacter(data.M_id, data.CardRarity);
        
        // 育成済みのデータをEndIkuseiChara.datに入れる
        var saveData = userData.CharacterInfo.GetCardRarity().ToString().ToLower() + "_" + userData.CharacterInfo.m_ID.ToString();
        
        // Contains checks for a substring, so an entry already in the string is not appended
        // again.
        if (!endIkuseiCharaData.Contains(saveData))
        {
            endIkuseiCharaData += $"{saveData}|";
        }

        var property = new CharacterPropertyBase.CharacterBaseProperty();
        // The growth table is indexed by level directly. For example, Lv 10 reads element [10].
        property.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(userData.CharacterInfo.growType)[data.Lv]);
        
        userData.Property.Set(property);
        
        // DoSave is called with false here, while the coin and card menus call DoSave with true.
        userData.DoSave(false);
    }
    
    /// <summary>
    /// Picks one of five equipment slots, filters the battle equipment list by that slot's type,
    /// and passes the result to ScEquipmentAdding.
    /// </summary>
    public static void ScBattleEquipment()
    {
        string[] items = new string[]
        {
            Game.Marker.D("武器").Text,
            Game.Marker.D("頭").Text,
            Game.Marker.D("胴体").Text,
            Game.Marker.D("足").Text,
            Game.Marker.D("装飾").Text
        };

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, n =>
        {
            var item = items[n];
            switch (item)
            {
                case "武器":
                    // The full list is fetched again for each pick and filtered with Where. Only
                    // the EquipmentType constant differs between cases.
                    ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON).ToList());
                    break;
                case "頭":
                    ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_HEADGEAR).ToList());
                    break;
                case "胴体":
                    ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR).ToList());
                    break;
                case "足":
                    ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_SHOES).ToList());
                    break;
                case "装飾":
                    ScEquipmentAdding(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetBattleEquipmentLists().Where(i => i.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_ACCESSORY).ToList());
                    break;
            }
        });
    }
}
