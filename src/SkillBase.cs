using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The skills' shared data and cast. A cast shows the trigger effect at the caster, then hits the
/// other side's front unit, or all of it, with the hit effect and the damage of the level. As the
/// names say: Stone skills stun, Water skills push back, Defense skills give the caster the
/// defence buff. A skill with no damage shows its hit effect on the caster.
/// </summary>
public abstract class SkillBase : ISkill
{
    private readonly SkillEnum id;

    private readonly SkillRank rank;

    private readonly SkillType type;

    private readonly int attack;

    private readonly bool hitAll;

    private readonly string details;

    private readonly string triggerEffect;

    private readonly string hitEffect;

    private readonly bool stun;

    private readonly bool backOff;

    private readonly bool defense;

    private int level;

    protected SkillBase(SkillEnum id, SkillRank rank, SkillType type, int attack, bool hitAll, string details, string triggerEffect, string hitEffect)
    {
        this.id = id;
        this.rank = rank;
        this.type = type;
        this.attack = attack;
        this.hitAll = hitAll;
        this.details = details;
        this.triggerEffect = triggerEffect;
        this.hitEffect = hitEffect;
        stun = id.ToString().Contains("Stone");
        backOff = id.ToString().Contains("Water");
        defense = id.ToString().Contains("Defense");
    }

    public int GetId()
    {
        return (int)id;
    }

    public int GetSkillLevel()
    {
        return level;
    }

    public void SetSkillLevel(int level)
    {
        this.level = level;
    }

    public int GetMaxLevel()
    {
        return 5;
    }

    /// <summary>
    /// 100 crystals a level for rank None, 200 for Middle, up to 500 for Final.
    /// </summary>
    public int GetPrice(int level)
    {
        return ((int)rank + 1) * 100 * level;
    }

    public Texture2D GetIcon()
    {
        return ResourceManager.Instance.LoadIcon("SkillIcon/" + GetTexturePath());
    }

    public string GetTexturePath()
    {
        return id.ToString();
    }

    public string GetSkillDetails()
    {
        return details;
    }

    public int GetAttack()
    {
        return GetAttack(level);
    }

    /// <summary>
    /// The attack grows with the level; a locked skill shows the attack of level 1.
    /// </summary>
    protected int GetAttack(int level)
    {
        return attack * Mathf.Max(1, level);
    }

    /// <summary>
    /// A combined skill is unlocked once both skills it combines have level 1 or more.
    /// </summary>
    public bool GetUnLockCondition()
    {
        if (rank != SkillRank.Combe)
        {
            return true;
        }
        var skillManager = SingletonMono<SkillManager>.Instance;
        return skillManager.GetSkillCombo(GetId()).All(skillId => skillManager.GetSkill(skillId).GetSkillLevel() >= 1);
    }

    public int GetAIAttackPower()
    {
        return GetAttack(1);
    }

    public SkillType GetSkillType()
    {
        return type;
    }

    public SkillRank GetSkillRank()
    {
        return rank;
    }

    public virtual void EnemyCast(ControlBase caster, int level = 1)
    {
        if (triggerEffect != null)
        {
            EffectUtils.TakeEffect(caster, triggerEffect, ControlSkeletonEnum.Foot);
        }
        if (defense)
        {
            BuffUtil.TakeBuff(caster, new DecreaseDemageBuff());
        }
        if (attack == 0)
        {
            if (hitEffect != null)
            {
                EffectUtils.TakeEffect(caster, hitEffect, ControlSkeletonEnum.Body);
            }
            return;
        }
        foreach (var target in GetTargets(caster))
        {
            Hit(caster, target, level);
        }
    }

    /// <summary>
    /// A copy of the other side, or only its unit nearest to the caster.
    /// </summary>
    protected List<ControlBase> GetTargets(ControlBase caster)
    {
        var targets = SingletonMono<UnitManager>.Instance.GetAgainstUnit(caster)
            .OrderBy(unit => Mathf.Abs(unit.transform.position.x - caster.transform.position.x)).ToList();
        return hitAll ? targets : targets.Take(1).ToList();
    }

    protected virtual GameObject Hit(ControlBase caster, ControlBase target, int level)
    {
        var effect = EffectUtils.TakeEffect(target, hitEffect, ControlSkeletonEnum.Body);
        DemageUtil.TakeDemage(target, caster, (int)(GetAttack(level) * caster.attackParam), GetId());
        if (stun)
        {
            BuffUtil.TakeBuff(target, new DizzyBuff());
        }
        if (backOff)
        {
            BuffUtil.TakeBuff(target, new BackOffBuff());
        }
        return effect;
    }
}
