//角色状态机
public class CharacterStateMachine : StateMachineBase<ControlBase, CharacterEnum>
{

}
