/*
 * Death state: plays the death animation, then runs the unit's Death once on entering.
 */
using UnityEngine;

//死亡状态
public class EnemyDeathState : BaseCharacterControState<ControlBase>
{
    public override void OnStateEnter()
    {
        StateReference.Spum?.PlayAnimation(2);
        StateReference.Death();
    }


    protected override void StateBreathe()
    {

    }
}
