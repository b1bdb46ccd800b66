// Stand-in for the Unity engine's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems):
// Image, Text and Slider hold their values; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        /// <summary>Sets the size to the sprite's own size.</summary>
        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
