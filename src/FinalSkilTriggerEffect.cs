/*
 * Destroys the trigger animation object 1.95 seconds after Start.
 */
using UnityEngine;

/// <summary>
/// 最终技能触发动画的自动销毁
/// </summary>
public class FinalSkilTriggerEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 1.95f);
    }
}
