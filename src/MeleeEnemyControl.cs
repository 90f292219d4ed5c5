/*
 * Implements a walk-up melee enemy that bypasses EnemyControl's skill selection. Idle checks the
 * nearest player's x, switching to Run while out of reach and otherwise attacking every
 * attackSpeed seconds. Run moves until in reach, then attacks, and each Attack casts a new
 * MeleeSkill and returns to Idle.
 */
using UnityEngine;

public class MeleeEnemyControl : EnemyControl
{
    /// <summary>
    /// Horizontal reach: the enemy attacks once its x is no more than this far past the nearest
    /// player's x.
    /// </summary>
    private float AttackPostionX = 0.07f;
    private float timer;
    /// <summary>
    /// Left empty so the base skill selection never runs, which is why Create passes a null skill
    /// list.
    /// </summary>
    public override void MakeDecision()
    {
    }
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        GameObject game = ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString());
        EnemyLevel = EnemyLevel.Wolf;
        MeleeEnemyControl meleeEnemyControl = GameObject.Instantiate(game, position, EnemySpawner.instance.enemySpawnPosition.rotation).GetComponent<MeleeEnemyControl>();
        meleeEnemyControl.InitEnemy(null);
        SingletonMono<UnitManager>.Instance.AddEnemyControl(meleeEnemyControl);
        return meleeEnemyControl;
    }

    public override void Attack()
    {
        ISkill skill = new MeleeSkill();
        skill.EnemyCast(this, -1);
        ChangeCharacterState(CharacterEnum.Idle);
    }

    public override void Run()
    {
        ControlBase playerControl = SingletonMono<UnitManager>.Instance.GetNearestPlayer(this.gameObject.transform.position.x);
        if (playerControl == null)
        {
            Debug.LogError("nearestPlayer is NULL!");
            return;
        }
        if (this.gameObject.transform.position.x > playerControl.transform.position.x + AttackPostionX)
        {
            // Translate defaults to local space, so movement follows the enemy's own right axis at
            // moveSpeed / 10 units per second.
            transform.Translate(Vector3.right * Time.deltaTime * moveSpeed / 10);
        }
        else
        {
            ChangeCharacterState(CharacterEnum.Attack);
        }
    }
    public override void Idle()
    {
        ControlBase playerControl = SingletonMono<UnitManager>.Instance.GetNearestPlayer(this.gameObject.transform.position.x);
        if (playerControl == null)
        {
            Debug.LogError("nearestPlayer is NULL!");
            return;
        }
        if (this.gameObject.transform.position.x > playerControl.transform.position.x + AttackPostionX)
        {
            ChangeCharacterState(CharacterEnum.Run);
            return;
        }
        // Uses its own timer rather than the base controlTimer, and the timer advances only while
        // the player is in reach.
        timer += Time.deltaTime;
        if (timer > attackSpeed)
        {
            timer = 0;
            ChangeCharacterState(CharacterEnum.Attack);
        }
    }
}
