/*
 * Destroys the burst hit effect object 0.3 seconds after Start.
 */
using UnityEngine;

/// <summary>
/// 水低级技能爆炸时候的命中效果
/// </summary>
public class WaterLowHitCriEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 0.3f);
    }
}
