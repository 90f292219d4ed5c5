/// <summary>
/// The step of ControlBase's update in which a buff takes part.
/// </summary>
public enum BuffType
{
    Continuous,
    GetDemage,
    AddBuff,
    CastSkill,
    CauseDemage,
}
