/*
 * Hits every unit of the other side for 300 a level at Final rank (500 crystals a level); each hit
 * effect's FinalSkillEffect then gets SetDestroy(3f).
 */
using UnityEngine;

public class FinalSkill : SkillBase
{
    public FinalSkill() : base(SkillEnum.FinalSkill, SkillRank.Final, SkillType.Attack, 300, true, "终极：对所有敌人造成大量伤害",
        ResourceConst.FINAL_SKILL_TRIGGER, ResourceConst.FINAL_SKILL_HIT_EFFECT)
    {
    }

    protected override GameObject Hit(ControlBase caster, ControlBase target, int level)
    {
        var effect = base.Hit(caster, target, level);
        effect.GetComponent<FinalSkillEffect>().SetDestroy(3f);
        return effect;
    }
}
