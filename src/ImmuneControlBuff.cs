/// <summary>
/// Lasts for good: the unit refuses every control buff (stun and back-off).
/// </summary>
public class ImmuneControlBuff : BuffBase
{
    public ImmuneControlBuff(ControlBase unit) : base(float.PositiveInfinity, null, BuffType.AddBuff)
    {
    }

    public override BuffProcessorData ProcessAddBuff(BuffProcessorData data)
    {
        if (data.buff is DizzyBuff || data.buff is BackOffBuff)
        {
            data.buff = null;
        }
        return data;
    }
}
