/*
 * Schedules its own GameObject for destruction 0.87 seconds after Start.
 */
using UnityEngine;

/// <summary>
/// 防御低级技能的销毁
/// </summary>
public class DefenseSkillTriggerEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 0.87f);
    }
}
