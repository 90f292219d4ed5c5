/// <summary>
/// Holds a unit's move, attack and back-off rates, which each buff's ProcessContinuous receives,
/// may change and returns.
/// </summary>
public class PropertyProcessorData
{
    public float moveSpeed;
    public float attackParam;
    public float attackSpeed;
    public float backOffSpeed;

    public PropertyProcessorData(float moveSpeed, float attackParam, float attackSpeed, float backOffSpeed)
    {
        this.moveSpeed = moveSpeed;
        this.attackParam = attackParam;
        this.attackSpeed = attackSpeed;
        this.backOffSpeed = backOffSpeed;
    }
}
