// Stand-ins for Unity's UI (Text, Slider, Button, RawImage, ScrollRect), its event interfaces,
// SortingGroup, and the namespaces that the scripts name in using lines.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture2D texture;

        /// <summary>
        /// Sizing is the renderer's; nothing is drawn here.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public Transform content;
        public float horizontalNormalizedPosition;
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private Action listeners;

            public void AddListener(Action call) => listeners += call;

            public void RemoveListener(Action call) => listeners -= call;

            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.PlayerLoop
{
    public struct Initialization
    {
    }
}
