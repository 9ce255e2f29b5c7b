/// <summary>
/// The game's enumerations.
/// </summary>
public enum eFightType
{
	KO
}

public enum eFightCategory
{
	NONE,
	TUTORIAL_FIGHT,
	RESTRICTION_FIGHT,
	LEAGUE_FIGHT,
	QUICK_FIGHT,
	EXHIBITION_FIGHT,
	EVENT_FIGHT,
	SPECIAL_EVENT_FIGHT,
	PvP_FIGHT
}

public enum eFightResult
{
	NONE,
	WIN,
	LOSE
}

/// <summary>
/// The tutorial stages in their order; COMPLETE follows the last one once the tutorial is done.
/// </summary>
public enum eFTUE_STAGE
{
	START,
	RACE_GARAGE,
	INTRO_HIT_LIST,
	BUY_ROBOT_STAGE,
	INTRODUCE_PVP,
	COMPLETE
}

public enum eBuffType
{
	Health,
	LightAttack,
	HeavyAttack
}

public enum eShareRewardType
{
	LEVEL_UP,
	EVENT_FIGHT_RESULT_SHARE
}

public enum eVideoAdType
{
	Gems
}

public enum eAdRewardType
{
	Gems
}

public enum eUpgradeType
{
	None,
	Health,
	LightDamage,
	HeavyDamage,
	RevengeDamage,
	CriticalHit,
	Speed
}

public enum eTierType
{
	TIER_I,
	TIER_II,
	TIER_III,
	TIER_IV
}

public enum eGenerationType
{
	G_I,
	G_II,
	G_III,
	G_IV
}

public enum eSettingType
{
	ON,
	OFF
}
