/*
 * Endless-mode enemy whose stats come from the spawner's current level. Create picks a random
 * prefab and sets hp, damage range and skills from that level. It then runs ChangeAttackSpeed and
 * Init before giving control immunity and registering the enemy.
 */
using UnityEngine;

/// <summary>
/// 无尽模式怪
/// </summary>
public class EndlessEnemy : EnemyControl
{
    #region 怪物属性计算方向
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        int level = EnemySpawner.instance.GetLevel();
        // Random.Range with int bounds excludes the upper bound, so the index stays inside the
        // prefab array.
        var index = UnityEngine.Random.Range(0, SingletonMono<UnitManager>.Instance.endLessEnemyPrefabs.Length);
        var enemy = Object.Instantiate(SingletonMono<UnitManager>.Instance.endLessEnemyPrefabs[index].gameObject, position, EnemySpawner.instance.enemySpawnPosition.rotation)
            .GetComponent<EndlessEnemy>();
        //计算enemy hp
        int enemyHp = CaculateEnemyBlood(level);
        // preHp, hp and maxHp share one value so the unit starts at full health.
        enemy.preHp = enemyHp;
        enemy.hp = enemyHp;
        enemy.maxHp = enemyHp;
        //计算enemy atk

        int minAtk = 0;
        int maxAtk = 0;
        CaculateEnemyDPS(level, ref minAtk, ref maxAtk);

        enemy.dpsMin = minAtk;
        enemy.dpsMax = maxAtk;

        //计算enemy skill
        enemy.enemySkill = CaculateEnemySkill(level);
        enemy.ChangeAttackSpeed();
        enemy.aliveTime = 0;
        enemy.Init();
        IBuff buff = new ImmuneControlBuff(enemy);
        BuffUtil.TakeBuff(enemy, buff);
        SingletonMono<UnitManager>.Instance.AddEnemyControl(enemy);
        return enemy;
    }

    #endregion
}
