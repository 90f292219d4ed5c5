/*
 * Destroys its GameObject two seconds after Start.
 */
using UnityEngine;

public class StoneDefenseEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 2f);
    }
}
