/*
 * Spins diamondEffect about its local X axis by speed degrees per second, 2 by default.
 */
using UnityEngine;

public class StoneLowEffect : MonoBehaviour
{
    public Transform diamondEffect;

    public float speed = 2;
    private void Start()
    {

    }

    private void Update()
    {
        diamondEffect.Rotate(Vector3.right * Time.deltaTime * speed, Space.Self);
    }
}
