/*
 * Every quarter second, spawns a smoke copy 0.164 units behind (opposite transform.right) and
 * 0.164 above this object, destroyed 1.26 seconds later.
 */
using UnityEngine;

public class GenerateSmoke : MonoBehaviour
{
    public GameObject smokeResource;
    private float timer = 0;
    private void Update()
    {
        timer += Time.deltaTime;
        if (timer > 0.25f)
        {
            timer = 0;
            GameObject smoke = Instantiate(smokeResource, transform.position + transform.right * -0.164f + Vector3.up * 0.164f, Quaternion.identity);
            Destroy(smoke, 1.26f);
        }
    }
}
