/// <summary>
/// Passes damage data through a buff's ProcessGetDemage and returns what it gives back.
/// </summary>
public class GetAttackBuffProcessor : BuffProcessor<DemageProcessorData>
{
    protected override DemageProcessorData Process(IBuff buff, DemageProcessorData data)
    {
        return buff.ProcessGetDemage(data);
    }
}
