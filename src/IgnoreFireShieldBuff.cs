/// <summary>
/// Lasts for good: the shield takes no damage from fire skills.
/// </summary>
public class IgnoreFireShieldBuff : BuffBase
{
    public IgnoreFireShieldBuff(ControlBase unit) : base(float.PositiveInfinity, null, BuffType.GetDemage)
    {
    }

    public override DemageProcessorData ProcessGetDemage(DemageProcessorData data)
    {
        return IgnoreElement(data, "Fire");
    }
}
