using UnityEngine;

//待机状态
public class EnemyIdleState : BaseCharacterControState<ControlBase>
{
    /// <summary>
    /// Unlike the control Idle state, this one never reads the skill queue; it only checks for a
    /// stun, which ends the tick.
    /// </summary>
    protected override void StateBreathe()
    {
        if (StateReference.attackSpeed == float.PositiveInfinity)
        {
            StateReference.ChangeCharacterState(CharacterEnum.Dizziness);
            return;
        }
        StateReference.Idle();
    }

    public override void OnStateEnter()
    {
        StateReference.Spum?.PlayAnimation(0);
    }

}
