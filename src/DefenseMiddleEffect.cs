/*
 * Destroys its GameObject 0.8 seconds after Start, giving the effect a fixed lifetime.
 */
using UnityEngine;

public class DefenseMiddleEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 0.8f);
    }
}
