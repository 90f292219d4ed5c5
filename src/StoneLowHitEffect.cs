/*
 * Destroys the hit effect object half a second after Start.
 */
using UnityEngine;

/// <summary>
/// 石头技能命中的消除
/// </summary>
public class StoneLowHitEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 0.5f);
    }
}
