using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one effect per buff effect path on the unit while a buff with that path is on it, and
/// removes it when the last such buff ends.
/// </summary>
public class BuffAnimationController
{
    private readonly Dictionary<string, GameObject> effects = new Dictionary<string, GameObject>();

    public void ProcessAnimation(ControlBase controlBase, List<IBuff> buffs)
    {
        var paths = new HashSet<string>();
        foreach (var buff in buffs)
        {
            var path = buff.GetEffectPath();
            if (path != null && paths.Add(path) && !effects.ContainsKey(path))
            {
                var effect = EffectUtils.TakeEffect(controlBase, path, ControlSkeletonEnum.Head);
                effect.transform.SetParent(controlBase.transform);
                effects.Add(path, effect);
            }
        }
        foreach (var path in new List<string>(effects.Keys))
        {
            if (!paths.Contains(path))
            {
                Object.Destroy(effects[path]);
                effects.Remove(path);
            }
        }
    }

    public void ClearBuffAnimation()
    {
        foreach (var effect in effects.Values)
        {
            Object.Destroy(effect);
        }
        effects.Clear();
    }
}
