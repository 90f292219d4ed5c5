/*
 * Removes the death effect object one second after Start.
 */
using UnityEngine;

/// <summary>
/// 人死亡效果
/// </summary>
public class EnemyDeadEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject,1f);
    }
}
