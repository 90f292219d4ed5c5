/// <summary>
/// Runs the Continuous step, where each buff in turn edits the unit's property data, such as its
/// speeds.
/// </summary>
public class ContinuousBuffProcessor : BuffProcessor<PropertyProcessorData>
{
    protected override PropertyProcessorData Process(IBuff buff, PropertyProcessorData data)
    {
        return buff.ProcessContinuous(data);
    }
}
