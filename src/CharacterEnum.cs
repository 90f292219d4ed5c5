//角色状态
public enum CharacterEnum
{
    /// <summary>
    /// Program.State reads one of these from the unit's private CharacterStateMachine.
    /// </summary>
    Idle,
    Run,
    Attack,
    Death,
    Dizziness,
}
