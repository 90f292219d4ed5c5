using UnityEngine;

//Idle 站立状态
public class CharacterControIdleState : BaseCharacterControState<ControlBase>
{
    /// <summary>
    /// A positive-infinity attackSpeed marks a stun; the rest of this tick still runs after the
    /// switch.
    /// </summary>
    protected override void StateBreathe()
    {
        if (StateReference.attackSpeed == float.PositiveInfinity)
        {
            StateReference.ChangeCharacterState(CharacterEnum.Dizziness);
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
