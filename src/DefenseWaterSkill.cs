/// <summary>
/// A Combe-rank Attack skill given 80, the defence trigger effect and WATER_DEFENSE_HIT_EFFECT as
/// its hit.
/// </summary>
public class DefenseWaterSkill : SkillBase
{
    public DefenseWaterSkill() : base(SkillEnum.DefenseWaterSkill, SkillRank.Combe, SkillType.Attack, 80, false, "潮盾：对最前方的敌人造成伤害并击退，5秒内受到的伤害减半",
        ResourceConst.DEFENSE_SKILL_TRIGGER, ResourceConst.WATER_DEFENSE_HIT_EFFECT)
    {
    }
}
