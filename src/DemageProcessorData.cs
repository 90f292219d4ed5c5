/// <summary>
/// Damage data that the GetDemage and CauseDemage buffs edit in turn. DecreaseDemageBuff halves
/// demage, and IgnoreElement sets it to 0 when the SkillEnum name of skillId contains the element.
/// </summary>
public class DemageProcessorData
{
    public int skillId;
    public int demage;
    public ControlBase caster;
    public ControlBase effecter;
    public bool isCounter;
    public int shieldDemage;

    public DemageProcessorData(int skillId, int demage, ControlBase caster, ControlBase effecter, bool isCounter, int shieldDemage)
    {
        this.skillId = skillId;
        this.demage = demage;
        this.caster = caster;
        this.effecter = effecter;
        this.isCounter = isCounter;
        this.shieldDemage = shieldDemage;
    }
}
