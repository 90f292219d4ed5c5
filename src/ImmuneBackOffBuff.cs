/// <summary>
/// Lasts for good: the unit refuses back-off only.
/// </summary>
public class ImmuneBackOffBuff : BuffBase
{
    public ImmuneBackOffBuff(ControlBase unit) : base(float.PositiveInfinity, null, BuffType.AddBuff)
    {
    }

    public override BuffProcessorData ProcessAddBuff(BuffProcessorData data)
    {
        if (data.buff is BackOffBuff)
        {
            data.buff = null;
        }
        return data;
    }
}
