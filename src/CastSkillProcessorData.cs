/// <summary>
/// resetSkillQueue starts as given, and any buff in the CastSkill step may set it.
/// </summary>
public class CastSkillProcessorData
{
    public bool resetSkillQueue;

    public CastSkillProcessorData(bool resetSkillQueue)
    {
        this.resetSkillQueue = resetSkillQueue;
    }
}
