/*
 * Attack state. It plays the attack animation, hands Attack to a Timer built with (500, 1), and
 * returns to Idle at once, so the hit comes from the timer.
 */
using UnityEngine;

//攻击状态
public class EnemyAttackState : BaseCharacterControState<ControlBase>
{
    float attacTimer;
    
    Timer Timer;
    public override void OnStateEnter()
    {
        attacTimer = StateReference.attackSpeed;
        StateReference.Spum?.PlayAnimation(9);
        Timer = new Timer(500, 1);
        Timer.AddEventListener(StateReference.Attack);
        Timer.Start();
        StateReference.ChangeCharacterState(CharacterEnum.Idle);
    }
    protected override void StateBreathe()
    {
    }

}
