/// <summary>
/// Defence: for five seconds the unit takes half the damage.
/// </summary>
public class DecreaseDemageBuff : BuffBase
{
    public DecreaseDemageBuff() : base(5f, ResourceConst.DECREASE_DEMAGE_BUFF_EFFECT, BuffType.GetDemage)
    {
    }

    public override DemageProcessorData ProcessGetDemage(DemageProcessorData data)
    {
        data.demage /= 2;
        return data;
    }
}
