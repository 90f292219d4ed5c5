/// <summary>
/// Deals 60 a level to the other side's nearest unit, at rank None.
/// </summary>
public class FireLowSkill : SkillBase
{
    public FireLowSkill() : base(SkillEnum.FireLowSkill, SkillRank.None, SkillType.Attack, 60, false, "火球：对最前方的敌人造成伤害",
        ResourceConst.FIRE_SKILL_TRIGGER, ResourceConst.FIRE_LOW_HIT_EFFECT)
    {
    }
}
