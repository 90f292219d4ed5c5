/// <summary>
/// One state of a unit; StateReference is the unit it belongs to.
/// </summary>
public abstract class BaseCharacterControState<T>
{
    public T StateReference;

    public virtual void OnStateEnter()
    {
    }

    public virtual void OnStateExit()
    {
    }

    internal void Breathe()
    {
        StateBreathe();
    }

    protected abstract void StateBreathe();
}
