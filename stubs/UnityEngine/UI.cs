// Stand-in for the engine's UI, events and event system. The host reports the pointer; the event
// system sends pointer and drag events to the components of the object that was pressed.
using System;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Mask : Behaviour { }

    public class Scrollbar : Behaviour
    {
        float _value;
        /// <summary>
        /// The value clamps to 0..1 as in Unity, but no onValueChanged is raised, unlike Unity's
        /// Scrollbar.
        /// </summary>
        public float value { get => _value; set => _value = Mathf.Clamp(value, 0f, 1f); }
    }

    /// <summary>A drag moves the content along the axes the scroll rect allows.</summary>
    public class ScrollRect : Behaviour, IDragHandler
    {
        public bool horizontal = true, vertical;
        public RectTransform content;
        public Vector2 velocity;
        public void OnDrag(PointerEventData eventData)
        {
            // Adds the raw pointer delta with no bounds, elasticity or inertia and never writes
            // velocity, unlike Unity's ScrollRect.
            content.anchoredPosition += new Vector2(horizontal ? eventData.delta.x : 0, vertical ? eventData.delta.y : 0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position, delta;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    /// <summary>Host: screen pixels with the origin at the bottom left, as Input.mousePosition.</summary>
    public static class EventSystem
    {
        static GameObject pressed;
        static bool dragging, inside;

        public static void Down(Vector2 point, GameObject target)
        {
            Input.mousePosition = point;
            pressed = target;
            dragging = false;
            inside = true;
            Send<IPointerDownHandler>(h => h.OnPointerDown(Data(point, Vector2.zero)));
        }

        public static void Move(Vector2 point)
        {
            var data = Data(point, point - (Vector2)Input.mousePosition);
            Input.mousePosition = point;
            if (!pressed) return;
            // The first move after a press starts a drag at once, with no pixel drag threshold of
            // the kind Unity's event system applies.
            if (!dragging) Send<IBeginDragHandler>(h => h.OnBeginDrag(data));
            dragging = true;
            Send<IDragHandler>(h => h.OnDrag(data));
            var centred = point - new Vector2(Screen.width / 2f, Screen.height / 2f);
            if (inside && !((RectTransform)pressed.transform).Contains(centred))
            {
                inside = false;
                Send<IPointerExitHandler>(h => h.OnPointerExit(data));
            }
        }

        public static void Up()
        {
            Input.Release();
            var data = Data(Input.mousePosition, Vector2.zero);
            Send<IPointerUpHandler>(h => h.OnPointerUp(data));
            if (dragging) Send<IEndDragHandler>(h => h.OnEndDrag(data));
            pressed = null;
        }

        static PointerEventData Data(Vector2 position, Vector2 delta) => new PointerEventData { position = position, delta = delta };

        static void Send<T>(Action<T> handle)
        {
            if (!pressed) return;
            foreach (var h in pressed.components.OfType<T>().ToList())
            {
                try { handle(h); }
                catch (Exception e) { Engine.Report(e, h as Object, typeof(T).Name); }
            }
        }
    }
}
