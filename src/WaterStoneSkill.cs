/*
 * Hits every foe for 120 a level, and each one is stunned and then pushed back, as its id contains
 * both Stone and Water.
 */
using UnityEngine;

public class WaterStoneSkill : SkillBase
{
    public WaterStoneSkill() : base(SkillEnum.WaterStoneSkill, SkillRank.Combe, SkillType.Attack, 120, true, "泥石流：对所有敌人造成伤害，击退并眩晕",
        ResourceConst.WATER_SKILL_TRIGGER, ResourceConst.WATER_STONE_HIT_EFFECT)
    {
    }

    protected override GameObject Hit(ControlBase caster, ControlBase target, int level)
    {
        var effect = base.Hit(caster, target, level);
        // Passes 3 seconds to each hit effect's SetDestroy.
        effect.GetComponent<WaterStoneEffect>().SetDestroy(3f);
        return effect;
    }
}
