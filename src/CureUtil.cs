/*
 * Packs a flat cure value and a percentage cure value together and passes them to the target's
 * TakeCure.
 */
using UnityEngine;

public class CureUtil
{
    public static void TakeCure(ControlBase effecter,int value,float percentageValue)
    {
        effecter.TakeCure(new CureProcessorData(value, percentageValue));
    }
}
