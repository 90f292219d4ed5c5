/// <summary>
/// A Combe-rank Attack skill given 100, the shared defence trigger effect and
/// DEFENSE_FIRE_HIT_EFFECT as its hit.
/// </summary>
public class DefenseFireSkill : SkillBase
{
    public DefenseFireSkill() : base(SkillEnum.DefenseFireSkill, SkillRank.Combe, SkillType.Attack, 100, false, "炎盾：对最前方的敌人造成伤害，5秒内受到的伤害减半",
        ResourceConst.DEFENSE_SKILL_TRIGGER, ResourceConst.DEFENSE_FIRE_HIT_EFFECT)
    {
    }
}
