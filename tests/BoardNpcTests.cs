using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using Object = UnityEngine.Object;

public class BoardNpcTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-npc-tests");
	readonly List<string> exceptions_ = new List<string>();

	public BoardNpcTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Directory.CreateDirectory(data_);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		Application.targetFrameRate = 60;
		AudioSystem.UseAssetboundleFile = false;
		typeof(AudioSystem).GetProperty(nameof(AudioSystem.IsLoadingBgmAssetBound)).SetValue(null, false);
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string message, string stack, LogType type)
	{
		if (type == LogType.Exception) exceptions_.Add(message + "\n" + stack);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		AudioSystem.UseAssetboundleFile = true;
	}

	// a stop spends the turn and the game's rivals (two, the parameter's count) are dealt to random squares where rivals
	// may stand (not the level square) within 6 steps of the player, each a different character of the table but the
	// player's, its square holding that character's NPC row; the next turn, from far along the row, the same two are moved
	// to squares near the player.
	[Fact]
	public void RivalsSpawnAndMoveWithThePlayersTurn()
	{
		var gm = RivalBoard();
		var row = BoardMoveTests.Row(gm, 15, 0, null, MasuType.None, MasuType.Level_1);
		var player = Player(gm, row[0]);

		player.DoStop();
		Assert.True(Loop.RunUntil(() => !player.onMasuEvent, 900));
		var npcs = gm.mapLoader.GetNowActiveNpcList();
		Assert.Equal(2, npcs.Count);
		var first = npcs.Select(n => row.IndexOf(n.currentMasu)).ToList();
		Assert.All(first, i => Assert.InRange(i, 2, 6));
		Assert.Equal(2, first.Distinct().Count());
		Assert.Equal(new[] { 2, 3 }, npcs.Select(n => n.npc.GetCharacterId()).OrderBy(id => id));
		Assert.All(npcs, n => Assert.Equal(n.npc.GetCharacterId() * 10, n.currentMasu.GetNPCData().GiveCard));
		Assert.All(npcs, n => Assert.Equal(n.currentMasu.GetPosition(), n.npc.GetPosition()));
		var rivals = npcs.Select(n => n.npc).ToList();

		player.SetToMasuPosition(row[14]);
		player.DoStop();
		Assert.True(Loop.RunUntil(() => !player.onMasuEvent, 900));
		npcs = gm.mapLoader.GetNowActiveNpcList();
		Assert.All(npcs, n => Assert.InRange(row.IndexOf(n.currentMasu), 8, 13));
		Assert.Equal(rivals.OrderBy(r => r.GetInstanceID()), npcs.Select(n => n.npc).OrderBy(r => r.GetInstanceID()));
		Assert.All(npcs, n => Assert.True(n.npc.gameObject.activeSelf && n.currentMasu.GetPosition() == n.npc.GetPosition()));
		Assert.Equal(2, row.Count(m => m.GetNPCData() != null));
		Assert.Equal(48, gm.RemainTurn);
		Assert.Empty(exceptions_);
	}

	// The walk's board (BoardMoveTests.WalkBoard) with the character table (the player "Hero" and two rivals, each with an
	// NPC row: id = sprite id, gift card per rarity, growth per stat (hp, cp, str, vit, int, end, agi, luck: 1 to 8) and
	// rarity), two rivals, and a level square where none stands. The character pool is the board piece the scene's pool holds.
	static DRAGameMaster RivalBoard()
	{
		var board = Placeholders.Prefab("DRAGameMaster").GetComponent<DRAGameMaster>();
		if (board.mapLoader.CharacterPool.GetComponent<DraPlayer>() == null)
		{
			var piece = board.mapLoader.CharacterPool.gameObject.AddComponent<DraPlayer>();
			Placeholders.Fill(piece, 0);
			Object.DestroyImmediate(piece.moveDirectionHint.gameObject); // set from the scene's one
			Object.DestroyImmediate(piece.currentStopMasu.gameObject); // set when placed
			Object.DestroyImmediate(piece.SelfTransfrom.gameObject); // the piece moves itself
			new GameObject("sprite").AddComponent<MeshRenderer>().transform.SetParent(piece.AnimationManager.Animator.transform);
			piece.characterObj.AddComponent<MeshRenderer>().sharedMaterials = new Material[2];
		}
		return BoardMoveTests.WalkBoard("2,Level_1,masu,false,level,0", () =>
		{
			new GameObject("challenge").AddComponent<ChallengeEventDataManager>(); // no challenger rates: a meeting never draws one
			// card sheet: id, name, desc, effect, type, 6 islands, price, 4 get methods (the rivals' gifts)
			Object.Instantiate(Placeholders.Prefab("IkuseiCardDataManager")).GetComponent<IkuseiCardDataManager>().DataProcess(
				"h" + string.Concat(new[] { 20, 30 }.Select(id => $"\n{id},card{id},d,e,{(int)DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE},,,,,,,50,,,,")));
			new GameObject("gacha").AddComponent<GachaCardAndPresentManager>().DoInit();
			string Npc(int id) => $"{id},N{id}," + string.Join(",", Enumerable.Repeat(id * 10, 4).Concat(Enumerable.Range(1, 8).SelectMany(g => Enumerable.Repeat(g, 4))));
			CharacterDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString,
				"h\n1,Hero,Hero,-,腕力,,1,1,1,,,,\n2,Rival,Rival,-,腕力,,1,2,1,,,,\n3,Other,Other,-,腕力,,1,3,1,,,,",
				"h\nh\nh\n1,100,10,2,20,10,10,10,10,10", "h\n" + Npc(2) + "\n" + Npc(3), "h", "h", "h", "h", "h"));
			GameMainParameter.Instance.NpcSpawnAmount = 2;
			MonoSingleton<DRAUserData>.Instance.IkuseiData.SetIkuseiCharacter(1);
		});
	}

	// The run's character made from the pool as the map makes it.
	static DraPlayer Player(DRAGameMaster gm, Masu start)
	{
		var loader = gm.mapLoader;
		var player = loader.CharacterPool.LoadOrCreate(start.gameObject).GetComponent<DraPlayer>();
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		player.SetupPlayer(new DraSimpleCharacterPack { BaseProperty = ikusei.Property, LearnedSkillList = ikusei.LearnedSkills },
			ikusei.CharacterInfo.InclinationType, loader.characterSelecter.GetCharacterDataByKey(1));
		player.SetToMasuPosition(start, true);
		gm.Player = player;
		return player;
	}
}
