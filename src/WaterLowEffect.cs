/*
 * Bobs diamondEffect vertically by looping animationCurve scaled by amplitude.
 */
using UnityEngine;

public class WaterLowEffect : MonoBehaviour
{
    public Transform diamondEffect;

    public AnimationCurve animationCurve;

    public float speed = 2;
    public float amplitude = 0.05f;

    private float timer;
    private float y;

    private void Update()
    {
        timer += Time.deltaTime * speed;
        // With speed 2 the curve repeats every 0.5 s; a curve value of 1 gives y = 0.05.
        y = animationCurve.Evaluate(timer % 1) * amplitude;
        diamondEffect.transform.localPosition = Vector3.up * y;
    }
}
