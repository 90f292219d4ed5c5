/// <summary>
/// Hits the nearest foe for 80 a level and stuns it; it costs 200 crystals a level.
/// </summary>
public class StoneMiddleSkill : SkillBase
{
    public StoneMiddleSkill() : base(SkillEnum.StoneMiddleSkill, SkillRank.Middle, SkillType.Attack, 80, false, "巨石：对最前方的敌人造成伤害并眩晕",
        ResourceConst.STONE_SKILL_TRIGGER, ResourceConst.STONE_MIDDLE_HIT_EFFECT)
    {
    }
}
