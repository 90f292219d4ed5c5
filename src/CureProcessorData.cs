/// <summary>
/// Carries a cure as a flat int value together with a float percentage.
/// </summary>
public class CureProcessorData
{
    public int value;
    public float percentageValue;

    public CureProcessorData(int value, float percentageValue)
    {
        this.value = value;
        this.percentageValue = percentageValue;
    }
}
