/// <summary>
/// Enemy skill with no trigger effect: 50 a level to the nearest foe.
/// </summary>
public class NormalAttackSkill : SkillBase
{
    public NormalAttackSkill() : base(SkillEnum.NormalAttack, SkillRank.None, SkillType.Attack, 50, false, "普通攻击：对最前方的敌人造成伤害",
        null, ResourceConst.STONE_LOW_HIT_EFFECT)
    {
    }
}
