using UnityEngine;

/// <summary>
/// An enemy's plain hit: the caster's AttackPower times its attackParam on the nearest player. The
/// level is not used.
/// </summary>
public class MeleeSkill : SkillBase
{
    public MeleeSkill() : base(0, SkillRank.None, SkillType.Attack, 0, false, "", null, null)
    {
    }

    public override void EnemyCast(ControlBase caster, int level = 1)
    {
        var target = SingletonMono<UnitManager>.Instance.GetNearestPlayer(caster.transform.position.x);
        if (target == null)
        {
            return;
        }
        DemageUtil.TakeDemage(target, caster, (int)(caster.AttackPower * caster.attackParam), GetId());
    }
}
