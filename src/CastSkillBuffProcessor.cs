/// <summary>
/// Runs the CastSkill step, where each buff in turn may change the cast data; DizzyBuff sets
/// resetSkillQueue.
/// </summary>
public class CastSkillBuffProcessor : BuffProcessor<CastSkillProcessorData>
{
    protected override CastSkillProcessorData Process(IBuff buff, CastSkillProcessorData data)
    {
        return buff.ProcessCastSkill(data);
    }
}
