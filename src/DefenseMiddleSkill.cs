/// <summary>
/// A Middle-rank Defense skill given 0, the defence trigger effect and DEFENSE_MIDDLE_HIT_EFFECT as
/// its hit.
/// </summary>
public class DefenseMiddleSkill : SkillBase
{
    public DefenseMiddleSkill() : base(SkillEnum.DefenseMiddleSkill, SkillRank.Middle, SkillType.Defense, 0, false, "坚盾：5秒内受到的伤害减半",
        ResourceConst.DEFENSE_SKILL_TRIGGER, ResourceConst.DEFENSE_MIDDLE_HIT_EFFECT)
    {
    }
}
