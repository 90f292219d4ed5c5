/*
 * Ranged enemy. Create spawns it with back-off immunity and registers it. Each Idle tick adds
 * frame time until attackSpeed is passed, then switches to Attack, which casts an arrow skill and
 * goes straight back to Idle.
 */
using UnityEngine;

/// <summary>
/// 箭手怪物
/// </summary>
public class ArcherEnemyControl : EnemyControl
{
    float timer;
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        var enemy = Object.Instantiate(ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString()), position, EnemySpawner.instance.enemySpawnPosition.rotation)
            .GetComponent<ArcherEnemyControl>();
        enemy.InitEnemy(null);
        IBuff buff = new ImmuneBackOffBuff(enemy);
        BuffUtil.TakeBuff(enemy, buff);
        SingletonMono<UnitManager>.Instance.AddEnemyControl(enemy);
        return enemy;
    }


    public override void Attack()
    {
        ISkill skill = new ArrowSkill();
        skill.EnemyCast(this);
        ChangeCharacterState(CharacterEnum.Idle);
    }

    public override void Idle()
    {
        // Example: with attackSpeed 1.5, the attack starts on the first frame whose summed
        // deltaTime exceeds 1.5, then the timer restarts at 0.
        timer += Time.deltaTime;

        if (timer > attackSpeed)
        {
            timer = 0;
            ChangeCharacterState(CharacterEnum.Attack);
        }

    }
}
