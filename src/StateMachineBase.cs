using System.Collections.Generic;

/// <summary>
/// Holds one state per enum value and runs the current one.
/// </summary>
public class StateMachineBase<TOwner, TEnum>
{
    private Dictionary<TEnum, BaseCharacterControState<TOwner>> states;

    private BaseCharacterControState<TOwner> currentState;

    public TEnum CurrentState { get; private set; }

    public void Init(TOwner owner, Dictionary<TEnum, BaseCharacterControState<TOwner>> states, TEnum initial)
    {
        this.states = states;
        foreach (var state in states.Values)
        {
            state.StateReference = owner;
        }
        ChangeState(initial);
    }

    /// <summary>
    /// The new state is current before its OnStateEnter runs, so a state may change state again
    /// while it is entered.
    /// </summary>
    public void ChangeState(TEnum stateEnum)
    {
        currentState?.OnStateExit();
        CurrentState = stateEnum;
        currentState = states[stateEnum];
        currentState.OnStateEnter();
    }

    public void Breathe()
    {
        currentState?.Breathe();
    }
}
