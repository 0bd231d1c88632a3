// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events):
// graphics, buttons, a horizontal scroll view and the canvas raycaster. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        /// <summary>A rect transform's world rect: its world position ± sizeDelta/2 × world scale.</summary>
        internal static bool Contains(Transform t, Vector2 point)
        {
            // In Unity a rect's placement depends on its pivot and anchors, and sizeDelta is the
            // full size only when the anchors meet. This check always treats sizeDelta as the full
            // size and the position as the centre, and it ignores rotation.
            Vector2 size = ((RectTransform)t).sizeDelta;
            Vector3 scale = t.lossyScale;
            Vector3 centre = t.position;
            return Math.Abs(point.x - centre.x) <= size.x / 2f * Math.Abs(scale.x)
                && Math.Abs(point.y - centre.y) <= size.y / 2f * Math.Abs(scale.y);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }

        internal UnityEvent Copy(Func<object, object> remap)
        {
            var copy = new UnityEvent();
            foreach (UnityAction call in calls) copy.calls.Add((UnityAction)remap(call));
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            color = ((Graphic)src).color;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            sprite = ((Image)src).sprite;
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            text = ((Text)src).text;
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            interactable = ((Selectable)src).interactable;
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            onClick = ((Button)src).onClick.Copy(remap);
        }
    }

    /// <summary>
    /// Follows a horizontal drag of the held pointer that began inside its rect: the position moves
    /// by -(drag distance) / (content width - its own width), kept within 0..1.
    /// </summary>
    public class ScrollRect : Behaviour
    {
        public RectTransform content { get; set; }
        public float horizontalNormalizedPosition { get; set; }

        bool dragging;
        float dragStartX;
        float dragStartPosition;

        /// <summary>
        /// Unity's ScrollRect takes drags through the event system and has elastic movement and
        /// inertia on by default. This stub instead reads the Fire1 button in each frame and clamps
        /// the position hard to 0..1, so nothing moves on after the button is released.
        /// </summary>
        void Update()
        {
            if (!Input.GetButton("Fire1"))
            {
                dragging = false;
                return;
            }
            Vector3 pointer = Input.mousePosition;
            if (!Host.pointerHeldBefore)
            {
                dragging = Canvas.Contains(transform, pointer);
                dragStartX = pointer.x;
                dragStartPosition = horizontalNormalizedPosition;
                return;
            }
            if (!dragging) return;
            float range = content.sizeDelta.x * content.lossyScale.x - rectTransform.sizeDelta.x * transform.lossyScale.x;
            float value = dragStartPosition - (pointer.x - dragStartX) / range;
            horizontalNormalizedPosition = Math.Clamp(value, 0f, 1f);
        }

        RectTransform rectTransform { get { return (RectTransform)transform; } }

        internal override void CopyFrom(Component src, Func<object, object> remap)
        {
            base.CopyFrom(src, remap);
            var s = (ScrollRect)src;
            content = (RectTransform)remap(s.content);
            horizontalNormalizedPosition = s.horizontalNormalizedPosition;
        }
    }

    public class GraphicRaycaster : Behaviour
    {
        /// <summary>
        /// Every enabled Graphic under the canvas, active in the hierarchy, whose rect holds the
        /// position; topmost (latest in hierarchy order) first.
        /// </summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var hits = new List<RaycastResult>();
            Collect(transform, eventData.position, hits);
            hits.Reverse();
            resultAppendList.AddRange(hits);
        }

        static void Collect(Transform t, Vector2 point, List<RaycastResult> hits)
        {
            if (!t.gameObject.activeSelf) return;
            // Unity's raycaster skips graphics whose raycastTarget is off, but this stub has no
            // such check. A node with several Graphic components is listed once for each of them.
            foreach (Component c in t.gameObject.components)
                if (c is Graphic g && g.enabled && Canvas.Contains(t, point))
                    hits.Add(new RaycastResult { gameObject = t.gameObject });
            foreach (Transform child in t.children) Collect(child, point, hits);
        }
    }
}
