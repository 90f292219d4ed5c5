using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The player's skills with their saved levels, and the skills enemies pick from.
/// </summary>
public class SkillManager : SingletonMono<SkillManager>
{
    /// <summary>
    /// Raised when a battle ends, to remove the skill effects still shown.
    /// </summary>
    public Action OnClearSkillEffect;

    /// <summary>
    /// The two skills that a combined or High skill is made of.
    /// </summary>
    private static readonly Dictionary<int, List<int>> skillCombo = new Dictionary<int, List<int>>
    {
        { 9, new List<int> { 1, 5 } },
        { 10, new List<int> { 1, 2 } },
        { 11, new List<int> { 1, 4 } },
        { 12, new List<int> { 2, 3 } },
        { 13, new List<int> { 2, 1 } },
        { 14, new List<int> { 2, 4 } },
        { 15, new List<int> { 3, 7 } },
        { 16, new List<int> { 1, 3 } },
        { 17, new List<int> { 3, 4 } },
        { 18, new List<int> { 4, 2 } },
        { 19, new List<int> { 4, 1 } },
        { 20, new List<int> { 4, 8 } },
    };

    private List<ISkill> playerSkills = new List<ISkill>();

    private List<ISkill> enemySkills = new List<ISkill>();

    /// <summary>
    /// Enemies get their own copies of the 21 skills, and NormalAttack and PoisonSmoke.
    /// </summary>
    public void Init()
    {
        playerSkills = UserManager.Instance.GetUserSkill();
        enemySkills = playerSkills.Select(skill => (ISkill)Activator.CreateInstance(skill.GetType())).ToList();
        enemySkills.Add(new NormalAttackSkill());
        enemySkills.Add(new PoisonSmokeSkill());
    }

    public void Release()
    {
        playerSkills = new List<ISkill>();
        enemySkills = new List<ISkill>();
    }

    /// <summary>
    /// null for an id that is not a player skill.
    /// </summary>
    public ISkill GetSkill(int skillId)
    {
        return playerSkills.Find(skill => skill.GetId() == skillId);
    }

    public List<ISkill> GetAllPlayerSkill()
    {
        return playerSkills;
    }

    public ISkill GetEnemySkill(int skillId)
    {
        return enemySkills.Find(skill => skill.GetId() == skillId);
    }

    public List<ISkill> GetAllEnemySkill()
    {
        return enemySkills;
    }

    /// <summary>
    /// null for a skill that is not combined.
    /// </summary>
    public List<int> GetSkillCombo(int skillId)
    {
        return skillCombo.TryGetValue(skillId, out var combo) ? combo : null;
    }
}
