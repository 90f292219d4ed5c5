/// <summary>
/// Hits the nearest foe for 100 a level and stuns it; the caster also gets DecreaseDemageBuff.
/// </summary>
public class StoneDefenseSkill : SkillBase
{
    public StoneDefenseSkill() : base(SkillEnum.StoneDefenseSkill, SkillRank.Combe, SkillType.Attack, 100, false, "石盾：对最前方的敌人造成伤害并眩晕，5秒内受到的伤害减半",
        ResourceConst.STONE_SKILL_TRIGGER, ResourceConst.STONE_DEFENSE_HIT_EFFECT)
    {
    }
}
