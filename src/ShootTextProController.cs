/*
 * Floats a label over a transform: CreatShootText makes a child text object verticalOffset above
 * it, records it and schedules its destruction after moveTime seconds, while Update drops the
 * destroyed entries and lifts the rest by riseSpeed units a second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating numbers over a unit: each rises for moveTime seconds and then disappears.
/// </summary>
public class ShootTextProController : MonoBehaviour
{
    public float moveTime = 1f;

    public float verticalOffset = 0.5f;

    public float riseSpeed = 0.5f;

    private readonly List<ShootTextInfo> shootTexts = new List<ShootTextInfo>();

    public void CreatShootText(string content, Transform parent)
    {
        var info = new ShootTextInfo
        {
            content = content,
            animationType = TextAnimationType.None,
            moveType = TextMoveType.Up,
            delayMoveTime = moveTime,
            initializedVerticalPositionOffset = verticalOffset,
            yIncrement = riseSpeed,
        };
        var textObject = new GameObject("ShootText");
        textObject.transform.SetParent(parent);
        textObject.transform.position = parent.position + Vector3.up * info.initializedVerticalPositionOffset;
        textObject.AddComponent<Text>().text = info.content;
        info.cacheTranform = textObject.transform;
        shootTexts.Add(info);
        Destroy(textObject, info.delayMoveTime);
    }

    private void Update()
    {
        // Destroyed objects compare equal to null, so this pruning has to come before the loop, or
        // the loop would touch a destroyed transform.
        shootTexts.RemoveAll(info => info.cacheTranform == null);
        foreach (var info in shootTexts)
        {
            // With the defaults a text rises 0.5 units a second for 1 second, so about 0.5 units
            // in all.
            info.cacheTranform.position += Vector3.up * info.yIncrement * Time.deltaTime;
        }
    }
}
