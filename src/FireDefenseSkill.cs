/// <summary>
/// Hits the nearest foe for 100 a level; the Defense in its id gives the caster DecreaseDemageBuff.
/// </summary>
public class FireDefenseSkill : SkillBase
{
    public FireDefenseSkill() : base(SkillEnum.FireDefenseSkill, SkillRank.Combe, SkillType.Attack, 100, false, "火盾：对最前方的敌人造成伤害，5秒内受到的伤害减半",
        ResourceConst.FIRE_SKILL_TRIGGER, ResourceConst.FIRE_LOW_HIT_EFFECT)
    {
    }
}
