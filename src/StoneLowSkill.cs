/// <summary>
/// Hits the nearest foe for 40 a level and stuns it; it costs 100 crystals a level.
/// </summary>
public class StoneLowSkill : SkillBase
{
    public StoneLowSkill() : base(SkillEnum.StoneLowSkill, SkillRank.None, SkillType.Attack, 40, false, "落石：对最前方的敌人造成伤害并眩晕",
        ResourceConst.STONE_SKILL_TRIGGER, ResourceConst.STONE_LOW_HIT_EFFECT)
    {
    }
}
