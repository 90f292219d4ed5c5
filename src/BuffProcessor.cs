using System.Collections.Generic;

/// <summary>
/// One step of the buff handling: the data goes through each buff of the step in turn.
/// </summary>
public abstract class BuffProcessor<T>
{
    public T ProcessBuff(T data, List<IBuff> buffs)
    {
        foreach (var buff in buffs)
        {
            data = Process(buff, data);
        }
        return data;
    }

    protected abstract T Process(IBuff buff, T data);
}
