/*
 * Destroys its own GameObject 0.46 seconds after Start, ending the break burst.
 */
using UnityEngine;

/// <summary>
/// 当方块爆炸的时候生成的爆炸效果
/// </summary>
public class BlockBreakEffect : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject, 0.46f);
    }
}
