/*
 * Boss enemy with the three water skills, picked by id. Unlike the dragon and demon king, it gets
 * back-off immunity rather than control immunity. Create then calls ChangeAttackSpeed and
 * registers it with UnitManager.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 木桩王
/// </summary>
public class DummyKingEnemy : EnemyControl
{
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        var enemy = Object.Instantiate(ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString()), position, EnemySpawner.instance.enemySpawnPosition.rotation)
          .GetComponent<DummyKingEnemy>();
        enemy.InitEnemy(GetEnemySkill());     
        IBuff buff = new ImmuneBackOffBuff(enemy);
        BuffUtil.TakeBuff(enemy, buff);
        enemy.ChangeAttackSpeed();
        SingletonMono<UnitManager>.Instance.AddEnemyControl(enemy);
        return enemy;
    }

    List<ISkill> GetEnemySkill()
    {
        var enemySkills = new List<ISkill>();
        // GetAllEnemySkill is called once per id, and Find yields null when no skill has that id.
        enemySkills.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find(a => a.GetId() == (int)SkillEnum.WaterLowSkill));
        enemySkills.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find(a => a.GetId() == (int)SkillEnum.WaterMiddleSkill));
        enemySkills.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find(a => a.GetId() == (int)SkillEnum.WaterHighSkill));
        return enemySkills;
    }
}
