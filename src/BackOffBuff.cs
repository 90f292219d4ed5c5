/// <summary>
/// Pushes the unit away from the other side for half a second, one unit in all. Units face the
/// other side and back-off moves them along their own right, so the speed is negative.
/// </summary>
public class BackOffBuff : BuffBase
{
    public BackOffBuff() : base(0.5f, null, BuffType.Continuous)
    {
    }

    public override PropertyProcessorData ProcessContinuous(PropertyProcessorData data)
    {
        data.backOffSpeed = -20f;
        return data;
    }
}
