using System;
using DG.Tweening;

/// <summary>
/// Runs its listeners after each interval of game time, repeatCount times.
/// </summary>
public class Timer
{
    private readonly float interval;

    private int restCount;

    private Action listeners;

    public Timer(int intervalMs, int repeatCount)
    {
        interval = intervalMs / 1000f;
        restCount = repeatCount;
    }

    public void AddEventListener(Action listener)
    {
        listeners += listener;
    }

    public void Start()
    {
        if (restCount-- <= 0)
        {
            return;
        }
        DOVirtual.DelayedCall(interval, () =>
        {
            // A destroyed unit's timer stops, as its coroutines would.
            if (listeners?.Target is UnityEngine.Object owner && owner == null)
            {
                return;
            }
            listeners?.Invoke();
            Start();
        });
    }
}
