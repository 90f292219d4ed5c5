using UnityEngine;

//Idle 站立状态
public class CharacterControIdleState : BaseCharacterControState<ControlBase>
{
    /// <summary>
    /// A positive-infinity attackSpeed marks a stun; the switch ends this tick.
    /// </summary>
    protected override void StateBreathe()
    {
        if (StateReference.attackSpeed == float.PositiveInfinity)
        {
            StateReference.ChangeCharacterState(CharacterEnum.Dizziness);
            return;
        }

        // A queued skill moves the unit to Attack.
        if (StateReference.CheckQueue() )
        {
            StateReference.ChangeCharacterState(CharacterEnum.Attack);
        }
        StateReference.Idle();
    }

    public override void OnStateEnter()
    {
        StateReference.Spum?.PlayAnimation(0);
    }

}

//Run 奔跑状态
public class CharacterControRunState : BaseCharacterControState<ControlBase>
{
    /// <summary>
    /// Same stun check as Idle; animation 0 is replayed every tick.
    /// </summary>
    protected override void StateBreathe()
    {
        if (StateReference.attackSpeed == float.PositiveInfinity)
        {
            StateReference.ChangeCharacterState(CharacterEnum.Dizziness);
            return;
        }
        StateReference.Run();
        StateReference.Spum?.PlayAnimation(0);
    }
    public override void OnStateEnter()
    {
        base.OnStateEnter();
    }
    public override void OnStateExit()
    {
        base.OnStateExit();
    }
}

//Attack 攻击状态
public class CharacterControAttackState : BaseCharacterControState<ControlBase>
{
    /// <summary>
    /// Attack runs on entering; the unit goes back to Idle itself.
    /// </summary>
    public override void OnStateEnter()
    {
        StateReference.Spum?.PlayAnimation(9);
        StateReference.Attack();
    }

    protected override void StateBreathe()
    {
    }
}

//Death 死亡状态: the death animation, then Death()
public class CharacterControDeathState : EnemyDeathState
{
}
