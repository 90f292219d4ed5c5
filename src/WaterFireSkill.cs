/// <summary>
/// Hits every foe for 120 a level and pushes each back, since its id contains Water.
/// </summary>
public class WaterFireSkill : SkillBase
{
    public WaterFireSkill() : base(SkillEnum.WaterFireSkill, SkillRank.Combe, SkillType.Attack, 120, true, "蒸汽：对所有敌人造成伤害并击退",
        ResourceConst.WATER_SKILL_TRIGGER, ResourceConst.WATER_FIRE_HIT_EFFECT)
    {
    }
}
