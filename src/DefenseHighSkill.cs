using UnityEngine;

public class DefenseHighSkill : SkillBase
{
    public DefenseHighSkill() : base(SkillEnum.DefenseHighSkill, SkillRank.High, SkillType.Summon, 0, false, "猫墙：在身前召唤一面猫墙，5秒内受到的伤害减半",
        ResourceConst.DEFENSE_SKILL_TRIGGER, null)
    {
    }

    /// <summary>
    /// Also calls a cat wall one step in front of the caster, on the caster's side, with 500 hp a
    /// level.
    /// </summary>
    public override void EnemyCast(ControlBase caster, int level = 1)
    {
        base.EnemyCast(caster, level);
        var position = caster.transform.position + caster.transform.right;
        var wall = (CatWallControl)SingletonMono<UnitManager>.Instance.GetUnit(EnemyType.CatWall).Create(position, EnemyType.CatWall);
        wall.SetCamp(caster.tag == "GamePlayer");
        wall.SetHp(500 * Mathf.Max(1, level));
    }
}
