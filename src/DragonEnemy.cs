/*
 * Dragon boss. Create spawns it with the two fire skills, control immunity and a ChangeAttackSpeed
 * call, then registers it as an enemy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 龙
/// </summary>
public class DragonEnemy : EnemyControl
{
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        var enemy = Object.Instantiate(ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString()), position, EnemySpawner.instance.enemySpawnPosition.rotation)
         .GetComponent<DragonEnemy>();
        enemy.InitEnemy(GetEnemySkill());
        IBuff buff = new ImmuneControlBuff(enemy);
        BuffUtil.TakeBuff(enemy, buff);
        enemy.ChangeAttackSpeed();
        SingletonMono<UnitManager>.Instance.AddEnemyControl(enemy);
        return enemy;
    }

    List<ISkill> GetEnemySkill()
    {
        var enemySkills = new List<ISkill>();
        // Each skill is looked up by id in the full enemy skill list. If none matches, List.Find
        // returns null and that null is added to the list.
        enemySkills.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find(a => a.GetId() == (int)SkillEnum.FireLowSkill));
        enemySkills.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find(a => a.GetId() == (int)SkillEnum.FireMiddleSkill));
        return enemySkills;
    }

  
}
