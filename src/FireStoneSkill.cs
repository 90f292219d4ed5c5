/// <summary>
/// Hits the nearest foe for 120 a level and stuns it, since its id contains Stone.
/// </summary>
public class FireStoneSkill : SkillBase
{
    public FireStoneSkill() : base(SkillEnum.FireStoneSkill, SkillRank.Combe, SkillType.Attack, 120, false, "熔岩：对最前方的敌人造成伤害并眩晕",
        ResourceConst.FIRE_SKILL_TRIGGER, ResourceConst.FIRE_STONE_HIT_EFFECT)
    {
    }
}
