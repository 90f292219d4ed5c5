/*
 * Destroys the trigger effect object 0.87 seconds after Start.
 */
using UnityEngine;

/// <summary>
/// 水低级技能的销毁
/// </summary>
public class WateSkillTriggerEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 0.87f);
    }
}
