using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Pager over the scroll view's content, one child a page. A drag that ends settles on the
/// nearest page.
/// </summary>
public class ScrollRectHelper : MonoBehaviour, IEndDragHandler
{
    public ScrollRect scrollRect;

    /// <summary>
    /// Gets the page index once the pager settles.
    /// </summary>
    public Action<int> CurrentSliderDone;

    public Action OnEndDragAction;

    private int LastPage => scrollRect.content.childCount - 1;

    public void TurnIndex(int index)
    {
        scrollRect.horizontalNormalizedPosition = LastPage > 0 ? (float)index / LastPage : 0f;
        CurrentSliderDone?.Invoke(index);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        OnEndDragAction?.Invoke();
        TurnIndex(Mathf.Clamp(Mathf.RoundToInt(scrollRect.horizontalNormalizedPosition * LastPage), 0, LastPage));
    }
}
