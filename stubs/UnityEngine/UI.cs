// Stand-in for the Unity engine's UI, events and event-system types, not Unity: the members the
// game's scripts call, keeping their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Imitates Unity's UI and event types with only the members the game calls, storing assigned
    /// values; UnityEvent calls its listeners in the order they were added.
    /// </summary>
    public delegate void UnityAction();

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }
    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
        /// <summary>
        /// This stub always sets a fixed 100 by 100 size; Unity sizes the image to its sprite.
        /// </summary>
        public void SetNativeSize() => ((RectTransform)transform).sizeDelta = new Vector2(100, 100);
    }
    public class RawImage : MaskableGraphic { public Texture texture { get; set; } }
    public class Text : MaskableGraphic { public string text { get; set; } = ""; }

    public class Selectable : Behaviour { }
    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
    public class InputField : Selectable { public string text { get; set; } = ""; }
    public class ScrollRect : Behaviour { public float verticalNormalizedPosition { get; set; } }
    public class CanvasScaler : Behaviour { public float matchWidthOrHeight { get; set; } }
    public abstract class BaseMeshEffect : Behaviour { }
    public class Shadow : BaseMeshEffect { }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Camera pressEventCamera { get; set; }
    }
}
