using System.Collections.Generic;

public class BuffFilter
{
    /// <summary>
    /// The buffs of the list that take part in the given step, in list order.
    /// </summary>
    public static List<IBuff> GetEffectBuff(List<IBuff> buffs, BuffType buffType)
    {
        return buffs.FindAll(buff => buff.HasBuffType(buffType));
    }
}
