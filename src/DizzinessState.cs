/*
 * Stun state. It keeps the idle animation playing and returns to Idle as soon as attackSpeed is no
 * longer positive infinity.
 */
using UnityEngine;

//眩晕状态
public class DizzinessState : BaseCharacterControState<ControlBase>
{
    public override void OnStateEnter()
    {
        base.OnStateEnter();
        StateReference.Spum?.PlayAnimation(0);
        Debug.Log("眩晕");

    }

    protected override void StateBreathe()
    {
        StateReference.Spum?.PlayAnimation(0);
        if (StateReference.attackSpeed != float.PositiveInfinity)
        {
            StateReference.ChangeCharacterState(CharacterEnum.Idle);
        }
    }
}
