using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class ShopAndGrowthTests : System.IDisposable
{
	readonly bool debugPlatform_ = GameSetting.UseDebugPlatform;
	readonly RuntimePlatform platform_ = GameSetting.DebugPlatform;
	readonly string data_ = Path.Combine(Path.GetTempPath(), "shop-growth-tests");

	public ShopAndGrowthTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Directory.CreateDirectory(data_);
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		Application.targetFrameRate = 60;
	}

	public void Dispose()
	{
		GameSetting.UseDebugPlatform = debugPlatform_;
		GameSetting.DebugPlatform = platform_;
	}

	static void Answer(bool yes)
	{
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 300));
		Object.FindObjectOfType<YesNoDialogueModal>(true).ModalResult = yes;
		Browser.CloseModal("YesNoDialogueModal");
		Loop.Run(10);
	}

	// By touch (a tap picks a row, the buy button confirms): at island 0's shop a weapon (price 100) is bought and equipped
	// (the board run sells and robs by the pad).
	[Fact]
	public void EquipmentShopBuysAndEquipsAWeaponByTouch()
	{
		GameSetting.UseDebugPlatform = true;
		GameSetting.DebugPlatform = RuntimePlatform.Android;
		BoardTests.BoardMaster();
		// equipment sheet: id, name, desc, hp, cp, str, vit, int, end, agi, lck, type, 6 islands, rank, price, effect, unlock, key, se; battle page header only
		new GameObject("equip").AddComponent<IkuseiEquipmenetDataManager>().DataProcess(
			$"h\n1,Sword,d,0,0,30,0,0,0,0,0,{(int)DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON},1,,,,,,1,100,,,sword,se" + DataDownloader.DetachString + "h\nh");
		// card sheet: id, name, desc, effect, type, 6 islands, price, 4 get methods
		Object.Instantiate(Placeholders.Prefab("IkuseiCardDataManager")).GetComponent<IkuseiCardDataManager>().DataProcess(
			$"h\n{(int)DraIkuseiEnums.Card.IKUSEI_CARD_Kibou},Hope,d,e,{(int)DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE},,,,,,,-,,,," +
			$"\n{(int)DraIkuseiEnums.Card.IKUSEI_CARD_HpRecover},Heal,d,e,{(int)DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE},,,,,,,50,,,,");
		Object.Instantiate(Placeholders.Prefab("CharacterDataManager")).GetComponent<CharacterDataManager>();
		new GameObject("guide").AddComponent<DraGuideDataManager>();
		DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, 300);
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;

		Browser.ShowModal("IkuseEquipmentShopModal", new ModalOption());
		Loop.Run(2);
		var shop = Object.FindObjectOfType<IkuseEquipmentShopModal>();
		var rows = Object.FindObjectsOfType<IkuseEquipmentInfo>().Where(r => r.gameObject.activeInHierarchy).ToList();
		Assert.Equal(new[] { "100" }, rows.Select(r => r.Price.text));
		shop.ClickListObj(rows[0]);
		shop.OnBuyBtnClick();
		Answer(true);
		Assert.Equal(200, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Assert.Equal(1, ikusei.EquipmentInfo.Weapon.m_ID);

		// the sale tab lists only the sellable cards: selling its first row (Heal, behind an unsellable Hope in the
		// bag) takes Heal, not Hope, for a fifth of its price
		var cards = DataConvertBase<IkuseiCardDataManager>.Instance;
		ikusei.CardBag.AddCard(cards.GetCardListByCardId((int)DraIkuseiEnums.Card.IKUSEI_CARD_Kibou).GetSimpleCard());
		ikusei.CardBag.AddCard(cards.GetCardListByCardId((int)DraIkuseiEnums.Card.IKUSEI_CARD_HpRecover).GetSimpleCard());
		Loop.Run(30);
		shop.ClickTab(1);
		Loop.Run(2);
		rows = Object.FindObjectsOfType<IkuseEquipmentInfo>().Where(r => r.gameObject.activeInHierarchy).ToList();
		Assert.Equal(new[] { "10" }, rows.Select(r => r.Price.text));
		shop.ClickListObj(rows[0]);
		shop.OnBuyBtnClick();
		Answer(true);
		Assert.Equal(210, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Assert.Equal(new[] { (int)DraIkuseiEnums.Card.IKUSEI_CARD_Kibou }, ikusei.CardBag.CardBag.Select(c => c.m_ID));
	}

	// a level square's 200 exp lifts a level-1 character two levels, to the strength growth table's level-3 row.
	[Fact]
	public void ExpLevelsUpByGrowthTable()
	{
		// the shipped character and growth sheets, as the host's boot loads them
		BoardRunTests.BootPastSelector();
		Assert.True(Program.Command("wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 300000"));
		Browser.CloseModal("YesNoDialogueModal");
		Object.Instantiate(Placeholders.Prefab("DRAGameMaster"));
		TalentPlanGame.Instance = Object.Instantiate(Placeholders.Prefab("TalentPlanGame")).GetComponent<TalentPlanGame>();
		var chara = CharacterDataManager.Instance;
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		ikusei.SetIkuseiCharacter(2);
		ikusei.Property.BaseProperty.Set(chara.GetGrowthTableByGrowType(ikusei.CharacterInfo.growType)[1]);
		// square sheet: one Level_1 row per rarity, exp rolls 2 (x100)
		var rows = string.Concat(Enumerable.Range(0, 4).Select(r => $"\n{r},Level_1,x,x,2,3,1,1,1,false,0,0,false,0"));
		new GameObject("masuList").AddComponent<MasuListManager>().DataProcess("id,type,a,b,min,max,frag,ev,fev,allow,down,amount,sp,spm" + rows);
		var masu = new GameObject("masu").AddComponent<LevelMasu>();
		masu.ReplaceMasuType(MasuType.Level_1, true);
		bool done = false;
		System.Collections.IEnumerator Run() { yield return masu.BlockAction(); done = true; }
		masu.StartCoroutine(Run());
		Assert.True(Loop.RunUntil(() => Browser.ExistModal(CharacterStatusChangeModal.MODAL_KEY), 60));
		Browser.CloseModal(CharacterStatusChangeModal.MODAL_KEY);
		Assert.True(Loop.RunUntil(() => done, 60));
		var bp = ikusei.Property.BaseProperty;
		Assert.Equal(new[] { 3, 160, 32, 14 }, new[] { bp.GetLv(), bp.GetHp(), bp.GetStr(), bp.GetVit() });
		Assert.Equal(0, bp.GetExp());
	}

	// learning keeps one level per skill group, a new level in the old one's place, and each skill of no group (-1) beside the others
	[Fact]
	public void LearningKeepsOneLevelPerGroupAndEachUngroupedSkill()
	{
		DraCharacterSkill.SkillNamePack Skill(int id, int group) => new DraCharacterSkill.CharacterSkillBase { m_SkillID = (DraIkuseiEnums.SkillId)id, GroupId = group }.GetNamePack();
		var learned = new DraCharacterSkill.CharacterSkillPack();
		learned.SetNewLeranedSkills(new System.Collections.Generic.List<DraCharacterSkill.SkillNamePack> { Skill(1, 1), Skill(211, -1) });
		learned.SetNewLeranedSkills(new System.Collections.Generic.List<DraCharacterSkill.SkillNamePack> { Skill(2, 1), Skill(221, -1), Skill(211, -1) });
		Assert.Equal(new[] { 2, 211, 221 }, learned.LeranedSkills.Select(s => (int)s.m_SkillID));
	}
}
