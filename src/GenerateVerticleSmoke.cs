/*
 * Every quarter second, spawns a smoke copy 0.164 units straight above this object and destroys it
 * 0.3 seconds later.
 */
using UnityEngine;

public class GenerateVerticleSmoke : MonoBehaviour
{
    public GameObject smokeResource;
    private float timer = 0;
    private void Update()
    {
        timer += Time.deltaTime;
        if (timer > 0.25f)
        {
            timer = 0;
            GameObject smoke = Instantiate(smokeResource, transform.position + Vector3.up * 0.164f, Quaternion.identity);
            Destroy(smoke, 0.3f);
        }
    }
}
