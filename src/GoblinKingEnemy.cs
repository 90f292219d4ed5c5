/*
 * Spawns an enemy with a fixed three-skill set and an ImmuneBackOffBuff, then tunes its attack
 * interval; skill choice and casting are inherited from EnemyControl.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoblinKingEnemy : EnemyControl
{
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        GameObject target = ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString());
        GoblinKingEnemy goblinKingEnemy = GameObject.Instantiate(target, position, EnemySpawner.instance.enemySpawnPosition.rotation).GetComponent<GoblinKingEnemy>();
        goblinKingEnemy.InitEnemy(GetEnemySkill());
        IBuff buff = new ImmuneBackOffBuff(goblinKingEnemy);
        BuffUtil.TakeBuff(goblinKingEnemy, buff);
        // Runs after InitEnemy because it reads the assigned skill list and the scaled dpsMax.
        goblinKingEnemy.ChangeAttackSpeed();
        SingletonMono<UnitManager>.Instance.AddEnemyControl(goblinKingEnemy);
        return goblinKingEnemy;
    }

    /// <summary>
    /// Looks up each skill by id in SkillManager's enemy list; List.Find yields null for an id that
    /// isn't present.
    /// </summary>
    private List<ISkill> GetEnemySkill()
    {
        List<ISkill> createdSkill = new List<ISkill>();
        createdSkill.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find((smp) => smp.GetId() == (int)SkillEnum.NormalAttack));
        createdSkill.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find((smp) => smp.GetId() == (int)SkillEnum.PoisonSmoke));
        createdSkill.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find((smp) => smp.GetId() == (int)SkillEnum.StoneHighSkill));
        return createdSkill;
    }


}
