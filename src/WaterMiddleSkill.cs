/// <summary>
/// Hits every foe for 80 a level and pushes each back, with the same hit effect as WaterHighSkill.
/// </summary>
public class WaterMiddleSkill : SkillBase
{
    public WaterMiddleSkill() : base(SkillEnum.WaterMiddleSkill, SkillRank.Middle, SkillType.Attack, 80, true, "水浪：对所有敌人造成伤害并击退",
        ResourceConst.WATER_SKILL_TRIGGER, ResourceConst.WATER_LOW_HIT_CRI_EFFECT)
    {
    }
}
