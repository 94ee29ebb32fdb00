/*
 * Builds the debug-menu subtrees for coins, gacha draws, character and waku cards, presents,
 * network error emulation, parties, ikusei skills, scene jumps and resolution or FPS tests. Most
 * menus follow one pattern: a label array is shown through DebugMenu.OpenTree, and the callback
 * maps the chosen index back to its label and switches on that text. It then edits save data
 * through DRACoinManager or GachaCardAndPresentManager, calls Flush, and walks the open pages
 * under the Browser so any visible vending or gacha view redraws with the new data. Scene tests
 * jump with SpDebug.GotoScene and then hide the menu.
 */
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using RSG;


public partial class GameDebugMenuListener
{

	/// <summary>デバッグメニュー内メダル</summary>
	public static void ScVendingCoin()
	{
		// The order of this array fixes the index the callback receives. A case below matches only
		// when Text returns the same string as the literal; otherwise the choice changes nothing.
		string[] items =
		{
			Game.Marker.D("全メダル消す").Text,
			Game.Marker.D("全メダルMAX").Text,
			Game.Marker.D("モノミメダル+100").Text,
			Game.Marker.D("モノクマメダル+100").Text,
			Game.Marker.D("金のモノクマメダル+100").Text,
		};

		const string treeName = "SCテスト";

		// The callback runs when an item is picked, with its zero-based position in items.
		DebugMenu.OpenTree(Game.Marker.D(treeName), items, index =>
		{
			string val = items[index];
			switch (val)
			{

				case "全メダル消す":
					// The same 99999 decrease is applied to four coin types, Kibou included, to
					// reach zero.
					DRACoinManager.Instance.DecreaseDataByEnum<CoinType>(CoinType.Monokuma, 99999);
					DRACoinManager.Instance.DecreaseDataByEnum<CoinType>(CoinType.Monomi, 99999);
					DRACoinManager.Instance.DecreaseDataByEnum<CoinType>(CoinType.GoldMonokuma, 99999);
					DRACoinManager.Instance.DecreaseDataByEnum<CoinType>(CoinType.Kibou, 99999);
					break;
				case "全メダルMAX":
					// Only three types are raised here; 99999 is passed as both the amount and the
					// last argument.
					DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Monokuma, 99999, 99999);
					DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Monomi, 99999, 99999);
					DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.GoldMonokuma, 99999, 99999);
					break;
				case "モノミメダル+100":
					DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Monomi, 100, 99999);
					break;
				case "モノクマメダル+100":
					DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Monokuma, 100, 99999);
					break;
				case "金のモノクマメダル+100":
					DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.GoldMonokuma, 100, 99999);
					break;
			}

			// This runs after every choice. Name matching uses Contains, so an instance named with
			// a suffix, such as "DraVendingPage(Clone)", still matches.
			foreach (Transform t in MonoSingleton<Browser>.Instance.PageRoot.transform)
			{
				// 複数の可能性があるので全チェック
				if (t.name.Contains("DraVendingPage"))
				{
					t.GetComponent<DraVending.DraVendingPage>().SetCoinsCount();
				}
				if (t.name.Contains("DraGachaMachineModal"))
				{
					t.GetComponent<DraVending.DraGachaMachineModal>().SetupTopPanel();
				}
				if (t.name.Contains("DraVendingMachineModal"))
				{
					t.GetComponent<DraVending.DraVendingMachineModal>().SetAmountOfCoin();
				}
			}
		});

	}

	public static void ScGacha()
	{
		if (!Browser.ExistModal("DraGachaMachineModal")) // DraGachaMachineModal がなければガチャ画面に行くように言う
		{
			// The log is cleared first so the hint is the only message shown, and the return keeps
			// the tree from opening outside the gacha modal.
			DebugMenu.TMClear();
			DebugMenu.PutTMPLog($"引きたいガチャ画面で移動してください。");
			return;
		}

		string[] items =
		{
			Game.Marker.D("ガチャを1万回引く（引きたいガチャ画面でのみ）").Text,
			Game.Marker.D("Nカード_1回").Text,
			Game.Marker.D("Wカード_1回").Text,
			Game.Marker.D("Pカード_1回").Text,
			Game.Marker.D("Rカード_1回").Text,
			Game.Marker.D("Sカード_1回").Text,
			Game.Marker.D("PRカード_1回").Text,
			Game.Marker.D("WRカード_1回").Text,
			Game.Marker.D("Uカード_1回").Text,
			Game.Marker.D("Nカード_10回").Text,
			Game.Marker.D("Wカード_10回").Text,
			Game.Marker.D("Pカード_10回").Text,
			Game.Marker.D("Rカード_10回").Text, 
			Game.Marker.D("Sカード_10回").Text,
			Game.Marker.D("PRカード_10回").Text,
			Game.Marker.D("WRカード_10回").Text,
			Game.Marker.D("Uカード_10回").Text,
		};

		const string treeName = "SCテスト";

		// Every card option calls the same helper with a reward type and a count of 1 or 10.
		DebugMenu.OpenTree(Game.Marker.D(treeName), items, index =>
		{
			string val = items[index];
			switch (val)
			{
				case "ガチャを1万回引く（引きたいガチャ画面でのみ）":
					DebugDrawMillionTime();
					break;
				case "Nカード_1回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_CARD_N, 1);
					break;
				case "Wカード_1回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_WAKU_CARD, 1);
					break;
				case "Pカード_1回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_PRESENT, 1);
					break;
				case "Rカード_1回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_CARD_R, 1);
					break;
				case "Sカード_1回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_CARD_S, 1);
					break;
				case "PRカード_1回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_PRESENT_RARITY, 1);
					break;
				case "WRカード_1回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_WAKU_CARD_RARITY, 1);
					break;
				case "Uカード_1回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_CARD_U, 1);
					break;

				case "Nカード_10回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_CARD_N, 10);
					break;
				case "Wカード_10回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_WAKU_CARD, 10);
					break;
				case "Pカード_10回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_PRESENT, 10);
					break;
				case "Rカード_10回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_CARD_R, 10);
					break;
				case "Sカード_10回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_CARD_S, 10);
					break;
				case "PRカード_10回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_PRESENT_RARITY, 10);
					break;
				case "WRカード_10回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_WAKU_CARD_RARITY, 10);
					break;
				case "Uカード_10回":
					DebugDrawParticularCard(DraVending.RewardType.REWARD_CARD_U, 10);
					break;
			}
		});
	}


	/// <summary>デバッグメニュー内キャラ</summary>
	public static void ScCharacterCards()
	{
		string[] items =
		{
			Game.Marker.D("spriteClear").Text,
			Game.Marker.D("カード全部捨てる").Text,
			Game.Marker.D("カード全部入手").Text,
			Game.Marker.D("Nカード全部入手").Text,
			Game.Marker.D("Rカード全部入手").Text,
			Game.Marker.D("Sカード全部入手").Text,
			Game.Marker.D("Uカード全部入手").Text,
			Game.Marker.D("特定Nカード入手").Text,
			Game.Marker.D("特定Rカード入手").Text,
			Game.Marker.D("特定Sカード入手").Text,
			Game.Marker.D("特定Uカード入手").Text,
		};

		// charaDatas and names are built once, in the same order, so a position in names is also a
		// position in charaDatas.
		List<CharacterGrothTable.CharacterList> charaDatas = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
		string[] names = charaDatas.Select(x => DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort, x.Name)).ToArray();

		const string treeName = "SCテスト";

		DebugMenu.OpenTree(Game.Marker.D(treeName), items, index =>
		{
			string val = items[index];
			switch (val)
			{
				case "spriteClear":
					GachaCardAndPresentManager.Instance.ClearAllSprite();
					break;
				case "カード全部捨てる":
					LockAllCharacter();
					break;
				case "カード全部入手":
					UnlockAllCharacter();
					break;
				case "Nカード全部入手":
					SetParticularRarityUnlock(DraVending.RewardType.REWARD_CARD_N);
					break;
				case "Rカード全部入手":
					SetParticularRarityUnlock(DraVending.RewardType.REWARD_CARD_R);
					break;
				case "Sカード全部入手":
					SetParticularRarityUnlock(DraVending.RewardType.REWARD_CARD_S);
					break;
				case "Uカード全部入手":
					SetParticularRarityUnlock(DraVending.RewardType.REWARD_CARD_U);
					break;
				case "特定Nカード入手":
					// A second tree lists character short names; its callback argument, called
					// name, is an int index that is used to read m_ID from charaDatas.
					DebugMenu.OpenTree(Game.Marker.D(treeName), names, name =>
					{
						SetParticularCharaCard(DraVending.RewardType.REWARD_CARD_N, charaDatas[name].m_ID);
					});
					break;
				case "特定Rカード入手":
					DebugMenu.OpenTree(Game.Marker.D(treeName), names, name =>
					{
						SetParticularCharaCard(DraVending.RewardType.REWARD_CARD_R, charaDatas[name].m_ID);
					});
					break;
				case "特定Sカード入手":
					DebugMenu.OpenTree(Game.Marker.D(treeName), names, name =>
					{
						SetParticularCharaCard(DraVending.RewardType.REWARD_CARD_S, charaDatas[name].m_ID);
					});
					break;
				case "特定Uカード入手":
					DebugMenu.OpenTree(Game.Marker.D(treeName), names, name =>
					{
						SetParticularCharaCard(DraVending.RewardType.REWARD_CARD_U, charaDatas[name].m_ID);
					});
					break;
			}

			// カード所持編集を実行したら選択しているタブで再描画する
			if (SelectBaseCharacter.Instance != null)
				SelectBaseCharacter.Instance.SetUpTabData((DraIkuseiEnums.ProductTag)(SelectBaseCharacter.Instance.Debug_lastSelectId + 1));

			// 開いているべーしが全部カードコレ・ガチャ画面ならそいつら更新
			foreach (Transform t in MonoSingleton<Browser>.Instance.PageTop.transform)
			{
				// This refresh runs right after the switch. For the specific-card options it
				// therefore runs when the name list opens, before a character is picked.
				if (t.name.Contains("DraVendingMachineModal"))
				{
					DraVending.DraVendingMachineModal d = t.GetComponent<DraVending.DraVendingMachineModal>();
					// The card list is rebuilt for the character sprite the machine already has
					// selected, so the current selection stays in place.
					d.CharacterVendingMachine.SetupMachineCardList(d.CharacterVendingMachine.CurrSelectCharaSpriteId);
				}
				if (t.name.Contains("DraGachaMachineModal"))
				{
					// Reinitialising the gacha machine makes it read the changed ownership data
					// again.
					t.GetComponent<DraVending.DraGachaMachineModal>().gacha.GachaMachine.InitGacha();
				}
			}
		});
	}

	/// <summary>
	/// Every integer from REWARD_CARD_N to REWARD_CARD_U is cast to RewardType. Any enum values
	/// that lie between them are reset as well, and Flush runs once after the loop.
	/// </summary>
	public static void LockAllCharacter()
	{

		List<int> cardIdList = new List<int>();
		for (int i = (int)DraVending.RewardType.REWARD_CARD_N; i <= (int)DraVending.RewardType.REWARD_CARD_U; i++)
		{
			// REWARD_CARD_N is left with four fixed ids, and every other rarity in the range gets
			// an empty list.
			cardIdList = (DraVending.RewardType)i != DraVending.RewardType.REWARD_CARD_N ? new List<int>() : new List<int>(new int[] { 16, 18, 35, 54, });
			GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity((DraVending.RewardType)i, cardIdList);
		}
		GachaCardAndPresentManager.Instance.Flush();
	}
	public static void UnlockAllCharacter()
	{
		List<int> cardIdList = new List<int>();
		// Ids are generated as 1..Count instead of being read from the entries. For example, 20
		// characters give [1..20].
		for (int i = 1; i <= DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().Count; i++)
		{
			cardIdList.Add(i);
		}

		for (int i = (int)DraVending.RewardType.REWARD_CARD_N; i <= (int)DraVending.RewardType.REWARD_CARD_U; i++)
		{
			// One list object is passed for every rarity in the range.
			GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity((DraVending.RewardType)i, cardIdList);
		}

		GachaCardAndPresentManager.Instance.Flush();
	}

	public static void SetParticularCharaCard(DraVending.RewardType rewardType, int charaId)
	{
		// Reads the current rarity list, appends the id only if it is missing so repeated picks
		// add nothing, writes the list back and flushes.
		List<int> cardIdList = GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(rewardType);
		//既存データに追加
		if (!cardIdList.Contains(charaId))
		{
			cardIdList.Add(charaId);
		}

		GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity(rewardType, cardIdList);
		GachaCardAndPresentManager.Instance.Flush();
	}

	/// <summary>
	/// Replaces the whole rarity list with ids 1..Count, whatever was owned before.
	/// </summary>
	public static void SetParticularRarityUnlock(DraVending.RewardType rewardType)
	{
		List<int> cardIdList = new List<int>();
		for (int i = 1; i <= DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().Count; i++)
		{
			cardIdList.Add(i);
		}
		GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity(rewardType, cardIdList);
		GachaCardAndPresentManager.Instance.Flush();
	}

	/// <summary>デバッグメニュー内ワクワクカード</summary>
	public static void ScWakuCard()
	{
		string[] items =
		{
			Game.Marker.D("ワクワクカード全部捨てる").Text,
			Game.Marker.D("ワクワクカード全部入手").Text,
			Game.Marker.D("特定ワクワクカード入手").Text,
		};

		const string treeName = "SCテスト";

		DebugMenu.OpenTree(Game.Marker.D(treeName), items, index =>
		{
			string val = items[index];

			switch (val)
			{
				case "ワクワクカード全部捨てる":
					// Each character id from 1 to Count gets an empty waku list; Count is read
					// again on every loop pass.
					for (int i = 1; i <= DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().Count; i++)
					{
						List<int> cardIdList = new List<int>();
						GachaCardAndPresentManager.Instance.SetOwnedWakuCardById(i, cardIdList);
					}
					break;

				case "ワクワクカード全部入手":
					for (int i = 1; i <= DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().Count; i++)
					{
						// Every character gets all nine waku ids, the same nine the specific
						// option offers.
						List<int> cardIdList = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8, 9, };
						GachaCardAndPresentManager.Instance.SetOwnedWakuCardById(i, cardIdList);
					}
					break;

				case "特定ワクワクカード入手":
					{
						// Unlike ScCharacterCards, the name list is built only when this option is
						// chosen.
						var charaDatas = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
						string[] names = charaDatas.Select(x => DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort, x.Name)).ToArray();

						DebugMenu.OpenTree(Game.Marker.D(treeName), names, name =>
						{
							// キャラクター一人に付き9個あるので全て選択肢に入れる
							string[] numbers = Enumerable.Range(1, 9).Select(x => names[name] + "_" + x).ToArray();

							// The third tree offers entries "name_1" to "name_9". Its index is
							// zero-based, so picking "name_3" (index 2) passes wakuId 3.
							DebugMenu.OpenTree(Game.Marker.D(treeName), numbers, wakuId =>
							{
								SetParticularWakuCardUnlock(charaDatas[name].m_ID, wakuId + 1);
							});
						});
					}

					break;
			}

			// Flush runs after every choice. For the specific option it runs before anything is
			// picked, and SetParticularWakuCardUnlock flushes again itself.
			GachaCardAndPresentManager.Instance.Flush();


			// 開いているべーしが全部カードコレ・ガチャ画面ならそいつら更新
			foreach (Transform t in MonoSingleton<Browser>.Instance.PageTop.transform)
			{
				if (t.name.Contains("DraVendingMachineModal"))
				{
					DraVending.DraVendingMachineModal d = t.GetComponent<DraVending.DraVendingMachineModal>();
					d.CharacterVendingMachine.SetupMachineCardList(d.CharacterVendingMachine.CurrSelectCharaSpriteId);
				}
				if (t.name.Contains("DraGachaMachineModal"))
				{
					t.GetComponent<DraVending.DraGachaMachineModal>().gacha.GachaMachine.InitGacha();
				}
			}
		});
	}

	public static void SetParticularWakuCardUnlock(int charaId, int wakuId)
	{
		// If the id is new, it logs the character name and id and then stores the extended list.
		// Otherwise it logs that the card is already owned. Flush runs in both cases.
		List<int> wakuCardIdList = GachaCardAndPresentManager.Instance.GetOwnedWakuCardById(charaId);
		if (!wakuCardIdList.Contains(wakuId))
		{
			var val = $"Name ={DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(charaId).Name}  , wakuId = {wakuId}";
			DebugMenu.PutTMPLog(val);
			wakuCardIdList.Add(wakuId);
			GachaCardAndPresentManager.Instance.SetOwnedWakuCardById(charaId, wakuCardIdList);
		}
		else
			DebugMenu.PutTMPLog("指定されたワクワクカードはもう持っている");

		GachaCardAndPresentManager.Instance.Flush();
	}

	/// <summary>デバッグメニュー内プレゼント</summary>
	public static void ScPresent()
	{
		string[] items =
		{
			Game.Marker.D("全プレゼントをロックする").Text,
			Game.Marker.D("全プレゼントのロック解除").Text,
			Game.Marker.D("全プレゼントの数量MAX").Text,
		};

		const string treeName = "SCテスト";

		DebugMenu.OpenTree(Game.Marker.D(treeName), items, index =>
		{
			string val = items[index];
			switch (val)
			{
				case "全プレゼントをロックする":
					// Clears the owned-present record directly instead of going through a setter.
					GachaCardAndPresentManager.Instance.gachaOwnedPresentListRecord.Clear();
					break;
				case "全プレゼントのロック解除":
					// Present ids run 0..Count-1, zero-based, while character ids above start at
					// 1; each present is set to a quantity of 1.
					for (int i = 0; i < DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList().Count; i++)
					{
						GachaCardAndPresentManager.Instance.SetOwnedPresentListById(i, 1);

					}
					break;
				case "全プレゼントの数量MAX":
					for (int i = 0; i < DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList().Count; i++)
					{
						// Same loop, with every present set to 999.
						GachaCardAndPresentManager.Instance.SetOwnedPresentListById(i, 999);

					}
					break;
			}
			GachaCardAndPresentManager.Instance.Flush();

			// 開いているべーしがカードコレ画面ならそいつら更新
			foreach (Transform t in MonoSingleton<Browser>.Instance.PageTop.transform)
			{
				if (t.name.Contains("DraVendingMachineModal"))
				{
					DraVending.DraVendingMachineModal d = t.GetComponent<DraVending.DraVendingMachineModal>();
					d.CharacterVendingMachine.SetupMachineCardList(d.CharacterVendingMachine.CurrSelectCharaSpriteId);
				}
			}
		});
	}

	/// <summary>通信系テスト</summary>
	public static void ScNetworkTest()
	{
		string[] items =
		{
			Game.Marker.D("ユーザーキャンセル").Text,
			Game.Marker.D("ネットワークエラー").Text,
		};

		const string treeName = "SCテスト";

		DebugMenu.OpenTree(Game.Marker.D(treeName), items, index =>
		{
			string val = items[index];
			switch (val)
			{
				case "ユーザーキャンセル":
					// Stores error code 1 or 2 in PlatformSpecial.DebugEmulatedError. Nothing here
					// resets it, so the value stays until it is set again.
					PlatformSpecial.DebugEmulatedError = 1;
					break;

				case "ネットワークエラー":
					PlatformSpecial.DebugEmulatedError = 2;
					break;
			}

		});
	}

	/// <summary>デバッグメニュー内パーティ</summary>
	public static void ScCreateParty()
	{
		string[] items =
		{
			Game.Marker.D("ランダムパーティ生成").Text,
		};

		const string treeName = "SCテスト";

		DebugMenu.OpenTree(Game.Marker.D(treeName), items, index =>
		{
			string val = items[index];
			switch (val)
			{
				case "ランダムパーティ生成":
					// Builds a random party in the user's battle data.
					MonoSingleton<DRAUserData>.Instance.BattleData.CreateRandomParty();
					break;

				case "エフェクト":
					ScEffect();
					break;
			}

		});
	}

	public static void ScIkuseiSkill()
	{
		// Labels come from the enum names in value order. RemoveAt(0) drops the first value, so
		// index 0 in the tree stands for enum value 1.
		List<string> items = ((DraIkuseiEnums.SkillInclination[])System.Enum.GetValues(typeof(DraIkuseiEnums.SkillInclination))).Select(x => x.ToString()).ToList();
		items.RemoveAt(0); // 見やすさのため最初のNoneは非表示
		items.Add("覚えたスキルを全消す");

		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, index =>
		{
			// 全消し
			if (items[index] == "覚えたスキルを全消す")
			{
				// Clearing replaces the list with a new empty one, and it is handled before the
				// DRAGameMaster check, so it works without one.
				MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills = new List<DraCharacterSkill.SkillNamePack>();
				return;
			}

			// Uses Unity's object bool conversion and returns without opening the skill list when
			// there is no DRAGameMaster.
			if (!DRAGameMaster.Instance)
				return;

			// 技を直接
			SetIkuseiSkillByInclination((DraIkuseiEnums.SkillInclination)(index + 1)); // Noneは配列から消してるのでItemsのindexを加算して渡す

		});
	}
	private static void SetIkuseiSkillByInclination(DraIkuseiEnums.SkillInclination inclination)
	{
		// items is built from skillsList in the same order, so the chosen index selects the
		// matching skill.
		var skillsList = DataConvertBase<SkillDataManager>.Instance.GetSingleSkillListByType(inclination, true);
		// デバッグ表示用の文字列リスト
		List<string> items = skillsList.Select(x => $"{x.m_skillName} Lv:{x.m_Level}").ToList();

		// With fewer than five learned skills the pick is appended. With five or more it replaces
		// entry 0, so the count never rises past five through this menu.
		DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, index =>
		{
			// 5枠あるがスロットで分けることはのつゆの時点ではないので最初の枠に上書きで入れる
			if (MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills.Count < 5)
				MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills.Add(skillsList[index].GetNamePack()); // 空き枠があれば追加
			else
				MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills[0] = skillsList[index].GetNamePack(); // 空きがなければ先頭を上書き
		});
	}

	/// <summary>掛け合わせ論破テスト</summary>
	public static void NonstopGironUsoTest()
	{
		// Every scene test below follows this shape. PreparationTest and BrainDriveTest pass true
		// as the fourth argument, and the クロ and 言霊 tests use the five-argument call.
		SpDebug.GotoScene(1, 208, 0, false);    //ノンストップ議論_ウソ

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>総力戦論破テスト</summary>
	public static void PanicGironTest()
	{
		SpDebug.GotoScene(1, 202, 0, false);    //総力戦論破

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>反論論破テスト</summary>
	public static void HanronTest()
	{
		SpDebug.GotoScene(1, 206, 0, false);

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>アトラクト論破テスト</summary>
	public static void ScrumTest()
	{
		SpDebug.GotoScene(1, 209, 0, false);    //アトラクト論破   kf_31102_07

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>アナグラ論破テスト</summary>
	public static void AnagramTest()
	{
		SpDebug.GotoScene(1, 212, 0, false);    //アクロス論破   kf_31102_10

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>セオリーアーミング議論テスト</summary>
	public static void TheoryArmingTest()
	{
		SpDebug.GotoScene(1, 215, 0, false);    //セオリーアーミング議論   kf_31103_02_end

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>クライマックス推理テスト</summary>
	public static void ClimaxInferTest()
	{
		SpDebug.GotoScene(1, 216, 0, false);    //クライマックス推理テスト

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>スポット選択</summary>
	public static void SpotSelectTest()
	{
		SpDebug.GotoScene(1, 203, 0, false);    //スポット選択

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>選択肢</summary>
	public static void ChoiceTest()
	{
		SpDebug.GotoScene(1, 201, 0, false);    //選択肢

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>クロ決定</summary>
	public static void KuroSelectTest()
	{
		SpDebug.GotoScene(179, 0, 0, false, false);    //黒子スクラムの選択肢だと要求集合が足りなくてエラーになる

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>言霊決定</summary>
	public static void KotodamaSelectTest()
	{
		SpDebug.GotoScene(172, 0, 0, false, false);    //言霊スクラムの選択肢だと要求集合が足りなくてエラーになる

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>
	/// 準備時間テスト. 必要校則: 無し
	/// </summary>
	public static void PreparationTest()
	{
		SpDebug.GotoScene(1, 201, 0, true);//準備時間

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	/// <summary>脳の爆破テスト</summary>
	public static void BrainDriveTest()
	{
		SpDebug.GotoScene(1, 211, 0, true);//脳の爆破

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();

	}

	/// <summary>妄想捜査テスト</summary>
	public static void ImaginationTest()
	{
		SpDebug.GotoScene(2, 213, 0, false);    //妄想捜査

		// 暗転トランジションを行わせない(背景を黒いままにする)
		MonoSingleton<DebugMenu>.Instance.OnHideButtonClick();
	}

	public static void SuccessTest()
	{


	}

	public static void RpgTest()
	{
	}

	/// <summary>TDテスト</summary>
	public static void TdTest()
	{
		string[] items =
		{
			Game.Marker.D("DllExit").Text,
			Game.Marker.D("解像度変更").Text,
			Game.Marker.D("FPS変更").Text,
			Game.Marker.D("今の解像度").Text,
		};

		DebugMenu.OpenTree(Game.Marker.D("TDテスト"), items, index =>
		{
			string val = items[index];
			switch (val)
			{
				case "DllExit":
					DllExit();
					break;

				case "解像度変更":
					ChangeResolution();
					break;

				case "FPS変更":
					ChangeFps();
					break;

				case "今の解像度":
					// Logs both the scaler's recorded height and the height Screen reports, so the
					// two can be compared.
					DebugMenu.PutTMPLog($"今の解像度:{CamScaler.CurrentScreenInfo.OriginalHeight}");
					DebugMenu.PutTMPLog($"Screen.currentResolution.height : {Screen.currentResolution.height}");
					break;
			}
		});
	}

	/// <summary>TDメニュー用のDLLの破棄関数</summary>
	public static void DllExit()
	{
		// Calls UnicomDispose on the GameManager singleton.
		SerializedMonoSingleton<GameManager>.Instance.UnicomDispose();
	}

	/// <summary>解像度変更</summary>
	public static void ChangeResolution()
	{
		// -1 is a marker for FULL and is replaced by the default height when applied.
		int[] resolutionCandidates = new[]{
			360,
			480,
			540,
			720,
			960,
			1080,
			-1,	// FULL
		};
		// Produces labels such as "360p" and "FULL", in the same order as resolutionCandidates.
		string[] labels = resolutionCandidates.Select(n => n == -1 ? "FULL" : (n + "p")).ToArray();

		DebugMenu.OpenTree(Game.Marker.D("解像度変更"), labels, n =>
		{
			DebugMenu.PutTMPLog($"解像度変更 ori:{CamScaler.CurrentScreenInfo.OriginalHeight} target:{resolutionCandidates[n]}");
			// The log line is written at once, but the resolution is applied one second later
			// through the PromiseEx.Delay promise.
			PromiseEx.Delay(1f).Done(() =>
			{
				int targetHeight = resolutionCandidates[n];
				// Limits and aspect come from DefaultScreenInfo, not from the current info, so
				// repeated changes always scale from the default size.
				var info = CamScaler.DefaultScreenInfo;
				if (targetHeight == -1)
				{
					targetHeight = info.OriginalHeight;
				}

				// With a default height of 720, choosing 960p or 1080p is rejected here, while
				// FULL resolves to exactly 720 and passes.
				if (targetHeight > info.OriginalHeight)
				{
					DebugMenu.PutTMPLog($"元の解像度{info.OriginalHeight}より高い {targetHeight}p は設定できません");
					Debug.LogError($"元の解像度より高い {targetHeight}p は設定できません");
					return;
				}

				// Width keeps the default aspect ratio and is truncated to an int. For a 1920x1080
				// default and 720p, the ratio is about 1.7778 and the width becomes 1280.
				float ratio = ((float)info.OriginalWidth) / info.OriginalHeight;
				int targetWidth = (int)(targetHeight * ratio);

				// The current fullScreenMode is passed through, so only the size changes.
				Screen.SetResolution(targetWidth, targetHeight, Screen.fullScreenMode);
				DebugMenu.PutTMPLog($"解像度を {targetHeight}x{targetWidth} に設定しました");
			});
		});
	}

	public static void ChangeFps()
	{
		int[] fpsOptions = new[]{
			20,
			30,
			60,
		};
		string[] labels = fpsOptions.Select(n => $"{n}FPS").ToArray();

		// The chosen FPS is applied through Application.targetFrameRate and logged to the Unity
		// console, not to the debug menu log.
		DebugMenu.OpenTree(Game.Marker.D("FPS変更"), labels, n =>
		{
			int val = fpsOptions[n];
			Application.targetFrameRate = val;
			Debug.Log($"{val}FPS に設定しました");
		});
	}

}
