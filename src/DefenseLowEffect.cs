/*
 * Destroys its own GameObject one second after Start, so the effect expires unaided.
 */
using UnityEngine;

public class DefenseLowEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(this.gameObject, 1f);
    }

}
