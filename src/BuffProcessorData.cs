/// <summary>
/// Holds the buff being added, which the AddBuff step's buffs can read and replace.
/// </summary>
public class BuffProcessorData
{
    public IBuff buff;

    public BuffProcessorData(IBuff buff)
    {
        this.buff = buff;
    }
}
