/// <summary>
/// Runs the CauseDemage step, passing the damage data through each buff's ProcessCauseDemage in
/// list order.
/// </summary>
public class CauseDemageBuffProcessor : BuffProcessor<DemageProcessorData>
{
    protected override DemageProcessorData Process(IBuff buff, DemageProcessorData data)
    {
        return buff.ProcessCauseDemage(data);
    }
}
