/// <summary>
/// Hits every unit of the other side for 100 a level, at Middle rank.
/// </summary>
public class FireMiddleSkill : SkillBase
{
    public FireMiddleSkill() : base(SkillEnum.FireMiddleSkill, SkillRank.Middle, SkillType.Attack, 100, true, "火雨：对所有敌人造成伤害",
        ResourceConst.FIRE_SKILL_TRIGGER, ResourceConst.FIRE_LOW_HIT_EFFECT)
    {
    }
}
