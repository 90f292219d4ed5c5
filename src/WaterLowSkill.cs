/// <summary>
/// Hits the nearest foe for 50 a level and pushes it back; it costs 100 crystals a level.
/// </summary>
public class WaterLowSkill : SkillBase
{
    public WaterLowSkill() : base(SkillEnum.WaterLowSkill, SkillRank.None, SkillType.Attack, 50, false, "水弹：对最前方的敌人造成伤害并击退",
        ResourceConst.WATER_SKILL_TRIGGER, ResourceConst.WATER_LOW_HIT_EFFECT)
    {
    }
}
