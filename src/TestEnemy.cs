/*
 * Spawns training enemies from the prefab named after their type; MakeDecision is empty, so they
 * only stand.
 */
using UnityEngine;

/// <summary>
/// A training dummy: it stands and never attacks.
/// </summary>
public class TestEnemy : EnemyControl
{
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        // GetComponent also finds TestCastSkillEnemy, since it is a subclass.
        var enemy = Object.Instantiate(ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString()), position, EnemySpawner.instance.enemySpawnPosition.rotation)
            .GetComponent<TestEnemy>();
        enemy.InitEnemy(null);
        SingletonMono<UnitManager>.Instance.AddEnemyControl(enemy);
        return enemy;
    }

    public override void MakeDecision()
    {
    }
}
