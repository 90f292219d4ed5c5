/// <summary>
/// Hits the nearest foe for 60 a level and pushes it back, and gives the caster DecreaseDemageBuff;
/// it then shows a cure effect and heals the caster by 60 a level without attackParam, so level 3
/// heals 180.
/// </summary>
public class WaterDefenseSkill : SkillBase
{
    public WaterDefenseSkill() : base(SkillEnum.WaterDefenseSkill, SkillRank.Combe, SkillType.Cure, 60, false, "水盾：对最前方的敌人造成伤害并击退，回复生命，5秒内受到的伤害减半",
        ResourceConst.WATER_SKILL_TRIGGER, ResourceConst.WATER_DEFENSE_HIT_EFFECT)
    {
    }

    /// <summary>
    /// Also heals the caster by the skill's attack.
    /// </summary>
    public override void EnemyCast(ControlBase caster, int level = 1)
    {
        base.EnemyCast(caster, level);
        EffectUtils.TakeEffect(caster, ResourceConst.WATER_DEFENSE_CURE_EFFECT, ControlSkeletonEnum.Body);
        CureUtil.TakeCure(caster, GetAttack(level), 0f);
    }
}
