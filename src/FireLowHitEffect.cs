/*
 * Destroys the hit effect object 0.3 seconds after Start.
 */
using UnityEngine;

public class FireLowHitEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 0.3f);
    }

}
