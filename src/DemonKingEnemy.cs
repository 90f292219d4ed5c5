/*
 * Boss enemy. Create loads the prefab named by its enemy type and gives it the full enemy skill
 * list from SkillManager, control immunity and a ChangeAttackSpeed call, then registers it with
 * UnitManager.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 恶魔王
/// </summary>
public class DemonKingEnemy : EnemyControl
{
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        var enemy = Object.Instantiate(ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString()), position, EnemySpawner.instance.enemySpawnPosition.rotation)
          .GetComponent<DemonKingEnemy>();
        enemy.InitEnemy(GetEnemySkill());
        IBuff buff = new ImmuneControlBuff(enemy);
        BuffUtil.TakeBuff(enemy, buff);
        enemy.ChangeAttackSpeed();
        SingletonMono<UnitManager>.Instance.AddEnemyControl(enemy);
        return enemy;
    }


    List<ISkill> GetEnemySkill()
    {
        return SingletonMono<SkillManager>.Instance.GetAllEnemySkill();
    }
}
