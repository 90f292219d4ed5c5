using System;

/// <summary>
/// A buff that lasts the given seconds and takes part in the given steps; each step passes the
/// data on unchanged unless the buff overrides it.
/// </summary>
public abstract class BuffBase : IBuff
{
    private readonly BuffType[] buffTypes;

    private readonly string effectPath;

    private float restTime;

    protected BuffBase(float time, string effectPath, params BuffType[] buffTypes)
    {
        restTime = time;
        this.effectPath = effectPath;
        this.buffTypes = buffTypes;
    }

    public bool HasBuffType(BuffType buffType)
    {
        return Array.IndexOf(buffTypes, buffType) >= 0;
    }

    public float GetRestTime()
    {
        return restTime;
    }

    public void SetRestTime(float time)
    {
        restTime = time;
    }

    public string GetEffectPath()
    {
        return effectPath;
    }

    public virtual PropertyProcessorData ProcessContinuous(PropertyProcessorData data)
    {
        return data;
    }

    public virtual DemageProcessorData ProcessGetDemage(DemageProcessorData data)
    {
        return data;
    }

    public virtual BuffProcessorData ProcessAddBuff(BuffProcessorData data)
    {
        return data;
    }

    public virtual CastSkillProcessorData ProcessCastSkill(CastSkillProcessorData data)
    {
        return data;
    }

    public virtual DemageProcessorData ProcessCauseDemage(DemageProcessorData data)
    {
        return data;
    }

    /// <summary>
    /// No damage from skills whose name holds the element, e.g. "Fire" for FireStoneSkill.
    /// </summary>
    protected static DemageProcessorData IgnoreElement(DemageProcessorData data, string element)
    {
        if (((SkillEnum)data.skillId).ToString().Contains(element))
        {
            data.demage = 0;
        }
        return data;
    }
}
