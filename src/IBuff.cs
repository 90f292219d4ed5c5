/// <summary>
/// A buff on a unit. Each processor passes its data through the buffs that take part in its step
/// (BuffType); a buff leaves the unit when its rest time runs out.
/// </summary>
public interface IBuff
{
    bool HasBuffType(BuffType buffType);

    float GetRestTime();

    void SetRestTime(float time);

    /// <summary>
    /// The effect shown on the unit while the buff lasts, or null.
    /// </summary>
    string GetEffectPath();

    PropertyProcessorData ProcessContinuous(PropertyProcessorData data);

    DemageProcessorData ProcessGetDemage(DemageProcessorData data);

    BuffProcessorData ProcessAddBuff(BuffProcessorData data);

    CastSkillProcessorData ProcessCastSkill(CastSkillProcessorData data);

    DemageProcessorData ProcessCauseDemage(DemageProcessorData data);
}
