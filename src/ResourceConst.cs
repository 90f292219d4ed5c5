/// <summary>
/// Holds asset paths relative to Resources as string constants, grouped into hit effects, buff
/// effects, block-break and enemy-death effects, magic-circle skill triggers and one unit prefab.
/// ResourceManager uses each path both to load through Resources and as its cache key, so the same
/// asset named by two differently spelled strings gets two cache entries. Preload warms the five
/// trigger paths during Init. A path with no matching asset loads as null, and ResourceManager
/// caches that null.
/// </summary>
public class ResourceConst
{
    public const string WATER_LOW_HIT_EFFECT = "SkillEffect/HitEffect/WaterLowHit";
    public const string WATER_LOW_HIT_CRI_EFFECT = "SkillEffect/HitEffect/WaterLowHitCri";
    public const string FIRE_LOW_HIT_EFFECT = "SkillEffect/HitEffect/FireLow";
    public const string STONE_LOW_HIT_EFFECT = "SkillEffect/HitEffect/StoneLow";
    public const string STONE_MIDDLE_HIT_EFFECT = "SkillEffect/HitEffect/StoneMiddle";
    public const string STONE_HIGH_HIT_EFFECT = "SkillEffect/HitEffect/StoneHigh";
    public const string WATER_FIRE_HIT_EFFECT = "SkillEffect/HitEffect/WaterFire";
    public const string WATER_FIRE_SPUTTERING_EFFECT = "SkillEffect/HitEffect/WaterFireSputtering";
    public const string WATER_DEFENSE_HIT_EFFECT = "SkillEffect/HitEffect/WaterDefense";
    public const string WATER_DEFENSE_CURE_EFFECT = "SkillEffect/HitEffect/WaterDefenseCure";
    public const string FIRE_WATER_HIT_EFFECT = "SkillEffect/HitEffect/FireWater";
    public const string STONE_DEFENSE_HIT_EFFECT = "SkillEffect/HitEffect/StoneDefense";
    public const string FIRE_STONE_HIT_EFFECT = "SkillEffect/HitEffect/FireStone";
    public const string WATER_STONE_HIT_EFFECT = "SkillEffect/HitEffect/WaterStone";
    public const string DEFENSE_LOW_HIT_EFFECT = "SkillEffect/HitEffect/DefenseLow";
    public const string DEFENSE_MIDDLE_HIT_EFFECT = "SkillEffect/HitEffect/DefenseMiddle";
    public const string DEFENSE_FIRE_HIT_EFFECT = "SkillEffect/HitEffect/DefenseFire";
    public const string FINAL_SKILL_HIT_EFFECT = "SkillEffect/HitEffect/FinalSkill";

    public const string ADD_DEMAGE_BUFF_EFFECT = "SkillEffect/BuffEffect/AddDemage";
    public const string INVINCIBLE_BUFF_EFFECT = "SkillEffect/BuffEffect/Invincible";
    public const string DECREASE_DEMAGE_BUFF_EFFECT = "SkillEffect/BuffEffect/DecreaseDemage";
    public const string COUNTER_ATTACK_BUFF_EFFECT = "SkillEffect/BuffEffect/CounterAttack";
    public const string BURN_EFFECT = "SkillEffect/BuffEffect/Burn";
    public const string DIZZY_EFFECT = "SkillEffect/BuffEffect/Dizzy";
    public const string DECREASE_SPEED_EFFECT = "SkillEffect/BuffEffect/DecreaseSpeed";
    public const string SUCK_EFFECT = "SkillEffect/BuffEffect/Suck";

    public const string BLOCK_BREAK = "Block/BlockBreak";
    public const string BLOCK_BREAK_BLUE = "Block/BlockBreakBlue";
    public const string BLOCK_BREAK_GREEN = "Block/BlockBreakGreen";
    public const string BLOCK_BREAK_RED = "Block/BlockBreakRed";
    public const string BLOCK_BREAK_YELLOW = "Block/BlockBreakYellow";
    public const string ENEMY_DEAD = "Character/EnemyDead";
    public const string WATER_SKILL_TRIGGER = "MagicCircle/WaterSkillTrigger";
    public const string STONE_SKILL_TRIGGER = "MagicCircle/StoneSkillTrigger";
    public const string FIRE_SKILL_TRIGGER = "MagicCircle/FIRESkillTrigger";
    public const string DEFENSE_SKILL_TRIGGER = "MagicCircle/DefenseSkillTrigger";
    public const string FINAL_SKILL_TRIGGER = "MagicCircle/FinalSkillTrigger";

    public const string CAT_WALL_SKILL = "SPUM/SPUM_Units/CatWall";

}
