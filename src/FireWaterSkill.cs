/// <summary>
/// Hits every foe for 120 a level and pushes each back, since its id contains Water.
/// </summary>
public class FireWaterSkill : SkillBase
{
    public FireWaterSkill() : base(SkillEnum.FireWaterSkill, SkillRank.Combe, SkillType.Attack, 120, true, "沸水：对所有敌人造成伤害并击退",
        ResourceConst.FIRE_SKILL_TRIGGER, ResourceConst.FIRE_WATER_HIT_EFFECT)
    {
    }
}
