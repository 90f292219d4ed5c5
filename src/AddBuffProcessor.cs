/// <summary>
/// Runs the AddBuff step, passing the added buff's data through each buff's ProcessAddBuff in turn.
/// </summary>
public class AddBuffProcessor : BuffProcessor<BuffProcessorData>
{
    protected override BuffProcessorData Process(IBuff buff, BuffProcessorData data)
    {
        return buff.ProcessAddBuff(data);
    }
}
