/*
 * Spawns a melee enemy carrying one of three randomly chosen element shield buffs, each paired
 * with its own animator controller and a color that is only logged. Movement and attacking work as
 * in the melee enemy: Idle and Run compare x with the nearest player, and Attack casts a new
 * MeleeSkill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ShieldEnemy : EnemyControl
{
    private float AttackPostionX = 0.07f;
    public Animator Animator;
    /// <summary>
    /// Indexed 0 to 2 by RandomSkill, so it needs at least three entries: 0 goes with the fire
    /// shield, 1 with water, 2 with stone.
    /// </summary>
    public List<RuntimeAnimatorController> runtimeAnimatorControllers;
    private float timer;

    //根据颜色
    private IBuff RandomSkill(ControlBase control, ref Color color)
    {
        // Integer Random.Range excludes the maximum, so value is 0, 1 or 2; that one value picks
        // the controller, color and buff together.
        int value = UnityEngine.Random.Range(0, 3);
        Animator.runtimeAnimatorController = runtimeAnimatorControllers[value];
        IBuff buff = null;
        switch (value)
        {
            case 0:
                //红
                color = Color.red;
                buff = new IgnoreFireShieldBuff(control);
                break;
            case 1:
                //蓝
                color = Color.blue;
                buff = new IgnoreWaterShieldBuff(control);
                break;
            case 2:
                //黄
                color = Color.yellow;
                buff = new IgnoreStoneShieldBuff(control);
                break;
            default:
                break;
        }
        return buff;
    }

    /// <summary>
    /// Only logs the color; nothing on screen changes here.
    /// </summary>
    public void SetShieldColor(Color color)
    {
        Debug.Log("护盾的颜色为:" + color);
    }
    /// <summary>
    /// Left empty so EnemyControl's skill selection never runs, which is why Create passes a null
    /// skill list.
    /// </summary>
    public override void MakeDecision()
    {
    }
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        GameObject game = ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString());
        EnemyLevel = EnemyLevel.Wolf;
        ShieldEnemy shieldEnemy = GameObject.Instantiate(game, position, EnemySpawner.instance.enemySpawnPosition.rotation).GetComponent<ShieldEnemy>();
        shieldEnemy.InitEnemy(null);
        Color color = Color.black;
        // The buff is rolled on the new instance, so its own Animator receives the chosen
        // controller.
        IBuff buff = shieldEnemy.RandomSkill(shieldEnemy, ref color);
        Debug.Log(buff.GetType().Name);
        BuffUtil.TakeBuff(shieldEnemy, buff);
        shieldEnemy.SetShieldColor(color);
        SingletonMono<UnitManager>.Instance.AddEnemyControl(shieldEnemy);
        return shieldEnemy;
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
        timer += Time.deltaTime;
        // Attacks every attackSpeed seconds while the player is in reach, timed by its own timer.
        if (timer > attackSpeed)
        {
            timer = 0;
            ChangeCharacterState(CharacterEnum.Attack);
        }
    }
}
