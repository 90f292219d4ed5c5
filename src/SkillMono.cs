using UnityEngine;

/// <summary>
/// A skill's prefab component, as ResourceManager.LoadSKill loads it.
/// </summary>
public class SkillMono : MonoBehaviour
{
}
