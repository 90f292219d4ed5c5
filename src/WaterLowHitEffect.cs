/*
 * Destroys the hit particle object 0.3 seconds after Start.
 */
using UnityEngine;

/// <summary>
/// 水低级技能，命中粒子效果
/// </summary>
public class WaterLowHitEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 0.3f);
    }
}
