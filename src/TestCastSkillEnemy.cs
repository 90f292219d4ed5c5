/// <summary>
/// A training enemy that casts exactly the skill ids queued on it, through EnemyControl.Attack.
/// </summary>
public class TestCastSkillEnemy : TestEnemy
{
    public override void MakeDecision()
    {
        if (CheckQueue())
        {
            ChangeCharacterState(CharacterEnum.Attack);
        }
    }
}
