/// <summary>
/// Hits every foe for 150 a level and stuns each; it costs 300 crystals a level.
/// </summary>
public class StoneHighSkill : SkillBase
{
    public StoneHighSkill() : base(SkillEnum.StoneHighSkill, SkillRank.High, SkillType.Attack, 150, true, "地震：对所有敌人造成伤害并眩晕",
        ResourceConst.STONE_SKILL_TRIGGER, ResourceConst.STONE_HIGH_HIT_EFFECT)
    {
    }
}
