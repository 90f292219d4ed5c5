/*
 * Destroys its GameObject 0.81 seconds after Start.
 */
using UnityEngine;

/// <summary>
/// 火低级技能的销毁
/// </summary>
public class FireSkillTriggerEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 0.81f);
    }
}
