/// <summary>
/// Stun: attackSpeed +infinity sends the unit to Dizziness, and its skill queue is cleared, for
/// two seconds.
/// </summary>
public class DizzyBuff : BuffBase
{
    public DizzyBuff() : base(2f, ResourceConst.DIZZY_EFFECT, BuffType.Continuous, BuffType.CastSkill)
    {
    }

    public override PropertyProcessorData ProcessContinuous(PropertyProcessorData data)
    {
        data.attackSpeed = float.PositiveInfinity;
        return data;
    }

    public override CastSkillProcessorData ProcessCastSkill(CastSkillProcessorData data)
    {
        data.resetSkillQueue = true;
        return data;
    }
}
