/// <summary>
/// Enemy skill with no trigger effect: 30 a level to every foe.
/// </summary>
public class PoisonSmokeSkill : SkillBase
{
    public PoisonSmokeSkill() : base(SkillEnum.PoisonSmoke, SkillRank.None, SkillType.Attack, 30, true, "毒烟：对所有敌人造成少量伤害",
        null, ResourceConst.FIRE_LOW_HIT_EFFECT)
    {
    }
}
