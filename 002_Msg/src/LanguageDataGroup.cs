/// <summary>
/// Groups of language data, numbered 0 to 23 in declared order, so adding a member mid-list shifts
/// every later value.
/// </summary>
public enum LanguageDataGroup
{
	CharacterName,
	CharacterNameShort,
	CharacterInfo,
	Battle,
	BattleBadstatus,
	SkillName,
	SkillInfo,
	Status,
	IkuseiAll,
	IkuseiCard,
	IkuseiPresent,
	IkuseiEquip,
	BattleItemCreation,
	BattleItemName,
	OutGameAll,
	Purchase,
	EnemyName,
	Material,
	BattleItemInfo,
	VellalixFollower,
	Event,
	GamePad,
	WakuCardRightMark,
	CharaWakuCardInfo
}
