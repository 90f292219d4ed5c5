/// <summary>
/// Hits every foe for 150 a level and pushes each back; it costs 300 crystals a level.
/// </summary>
public class WaterHighSkill : SkillBase
{
    public WaterHighSkill() : base(SkillEnum.WaterHighSkill, SkillRank.High, SkillType.Attack, 150, true, "海啸：对所有敌人造成伤害并击退",
        ResourceConst.WATER_SKILL_TRIGGER, ResourceConst.WATER_LOW_HIT_CRI_EFFECT)
    {
    }
}
