/// <summary>
/// Lasts for good: the shield takes no damage from water skills.
/// </summary>
public class IgnoreWaterShieldBuff : BuffBase
{
    public IgnoreWaterShieldBuff(ControlBase unit) : base(float.PositiveInfinity, null, BuffType.GetDemage)
    {
    }

    public override DemageProcessorData ProcessGetDemage(DemageProcessorData data)
    {
        return IgnoreElement(data, "Water");
    }
}
