/// <summary>
/// Bundles damage details into DemageProcessorData for the receiving control's TakeGetDemage;
/// counter defaults off and shield damage defaults to zero.
/// </summary>
internal class DemageUtil
{
    public static void TakeDemage(ControlBase effecter, ControlBase caster, int demage, int skillId, bool isCounter = false, int shieldDemage = 0)
    {
        var data = new DemageProcessorData( skillId, demage, caster, effecter, isCounter, shieldDemage);
        effecter.TakeGetDemage(data);
        
    }
}
