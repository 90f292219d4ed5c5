/*
 * Destroys the trigger effect object one second after Start.
 */
using UnityEngine;

/// <summary>
/// 石头低级技能的销毁类，销毁技能
/// </summary>
public class StoneSkillTriggerEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 1f);
    }
}
