using UnityEngine;

/// <summary>
/// A skill with its shop data (level, price, icon, details) and its cast in battle.
/// </summary>
public interface ISkill
{
    int GetId();

    int GetSkillLevel();

    void SetSkillLevel(int level);

    int GetMaxLevel();

    /// <summary>
    /// Crystals to reach the given level.
    /// </summary>
    int GetPrice(int level);

    Texture2D GetIcon();

    string GetTexturePath();

    string GetSkillDetails();

    /// <summary>
    /// The damage at the current level, 0 for skills that deal none.
    /// </summary>
    int GetAttack();

    bool GetUnLockCondition();

    int GetAIAttackPower();

    SkillType GetSkillType();

    SkillRank GetSkillRank();

    /// <summary>
    /// Casts the skill at the given level from the caster onto the other side.
    /// </summary>
    void EnemyCast(ControlBase caster, int level = 1);
}
