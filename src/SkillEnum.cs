/// <summary>
/// The 21 player skills are numbered 1..21 in the order of UserManager.InitUserSkill; the enemy
/// skills follow.
/// </summary>
public enum SkillEnum
{
    WaterLowSkill = 1,
    FireLowSkill,
    StoneLowSkill,
    DefenseLowSkill,
    WaterMiddleSkill,
    FireMiddleSkill,
    StoneMiddleSkill,
    DefenseMiddleSkill,
    WaterHighSkill,
    WaterFireSkill,
    WaterDefenseSkill,
    FireStoneSkill,
    FireWaterSkill,
    FireDefenseSkill,
    StoneHighSkill,
    WaterStoneSkill,
    StoneDefenseSkill,
    DefenseFireSkill,
    DefenseWaterSkill,
    DefenseHighSkill,
    FinalSkill,
    NormalAttack,
    PoisonSmoke,
    LightingDragonQiege,
    PoisonDragonQiege,
    SummonTrapRabbit,
    AbsSpecBuff,
    BurstStone,
    ImmuneBackOff,
}
