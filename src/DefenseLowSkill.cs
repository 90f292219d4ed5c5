/// <summary>
/// A None-rank Defense skill given 0, the defence trigger effect and DEFENSE_LOW_HIT_EFFECT.
/// </summary>
public class DefenseLowSkill : SkillBase
{
    public DefenseLowSkill() : base(SkillEnum.DefenseLowSkill, SkillRank.None, SkillType.Defense, 0, false, "护盾：5秒内受到的伤害减半",
        ResourceConst.DEFENSE_SKILL_TRIGGER, ResourceConst.DEFENSE_LOW_HIT_EFFECT)
    {
    }
}
