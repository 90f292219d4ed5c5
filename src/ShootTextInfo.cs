/*
 * Plain data holder for a floating text: its content, animation and move types, delay, size, a
 * transform, starting offsets and per-axis increments.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShootTextInfo
{
    public string content;
    public TextAnimationType animationType;
    public TextMoveType moveType;
    public float delayMoveTime;
    public int size;
    public Transform cacheTranform;
    public float initializedVerticalPositionOffset;
    public float initializedHorizontalPositionOffset;
    public float xIncrement;
    public float yIncrement;
}
