/// <summary>
/// Lasts for good: the shield takes no damage from stone skills.
/// </summary>
public class IgnoreStoneShieldBuff : BuffBase
{
    public IgnoreStoneShieldBuff(ControlBase unit) : base(float.PositiveInfinity, null, BuffType.GetDemage)
    {
    }

    public override DemageProcessorData ProcessGetDemage(DemageProcessorData data)
    {
        return IgnoreElement(data, "Stone");
    }
}
