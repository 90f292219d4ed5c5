/*
 * Melee enemy that closes in on the nearest player and then attacks. Idle and Run both compare its
 * x with the player's x plus AttackPostionX, and Run keeps moving it until it is in range. Attack
 * casts a melee skill and sends the unit straight to Death.
 */
using UnityEngine;

/// <summary>
/// 自爆小怪
/// </summary>
public class DestructGoblinEnemy : EnemyControl
{
    /// <summary>
    /// Reach offset: with a player at x 1.0, the goblin keeps moving while its x is above 1.07.
    /// </summary>
    private float AttackPostionX = 0.07f;
    float timer;
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        var enemyControlGameObject = ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString());
        EnemyLevel = EnemyLevel.Wolf;

        var enemy = Object.Instantiate(enemyControlGameObject, position, EnemySpawner.instance.enemySpawnPosition.rotation)
            .GetComponent<DestructGoblinEnemy>();
        enemy.InitEnemy(null);
        SingletonMono<UnitManager>.Instance.AddEnemyControl(enemy);
        return enemy;
    }


    public override void Attack()
    {
        ISkill skill = new MeleeSkill();
        skill.EnemyCast(this);
        ChangeCharacterState(CharacterEnum.Death);

    }

    public override void Run()
    {
        var nearestPlayer = SingletonMono<UnitManager>.Instance.GetNearestPlayer(this.gameObject.transform.position.x);
        // Without a player it logs and stays in its current state for this frame.
        if (nearestPlayer == null)
        {
            Debug.LogError("nearestPlayer is NULL!");
            return;
        }
        if (this.gameObject.transform.position.x > nearestPlayer.transform.position.x + AttackPostionX)
        {
            // Translate works in local space, so the spawner rotation decides the world direction.
            transform.Translate(Vector3.right * Time.deltaTime * moveSpeed / 10);
        }
        else
        {
            Debug.LogError("Run");
            ChangeCharacterState(CharacterEnum.Attack);
        }

    }
    public override void Idle()
    {
        var nearestPlayer = SingletonMono<UnitManager>.Instance.GetNearestPlayer(this.gameObject.transform.position.x);
        if (nearestPlayer == null)
        {
            Debug.LogError("nearestPlayer is NULL!");
            return;
        }
        if (this.gameObject.transform.position.x > nearestPlayer.transform.position.x + AttackPostionX)
        {
            ChangeCharacterState(CharacterEnum.Run);
        }
        else
        {

            // Once in range, it waits until the timer passes attackSpeed before attacking.
            timer += Time.deltaTime;

            if (timer > attackSpeed)
            {
                timer = 0;
                ChangeCharacterState(CharacterEnum.Attack);
            }
        }
    }
}
