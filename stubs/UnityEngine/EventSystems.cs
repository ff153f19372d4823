// Part of the stand-in for the Unity engine: UnityEngine.EventSystems (pointer over UI from the host).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public abstract class BaseRaycaster : UIBehaviour { }

    /// EventSystem.current always exists (a default one) unless a scene adds its own.
    public class EventSystem : UIBehaviour
    {
        static EventSystem fallback;
        static EventSystem own;

        public static EventSystem current
        {
            get
            {
                if (own) return own;
                return fallback ?? (fallback = new EventSystem());
            }
            set { own = value; }
        }

        public GameObject currentSelectedGameObject { get; private set; }
        public bool sendNavigationEvents { get; set; } = true;

        void Awake() { if (!own) own = this; }

        /// True only while the host's pointer is on a UI object (Engine.PointerOverUI).
        public bool IsPointerOverGameObject() => Engine.PointerOverUI != null;
        public bool IsPointerOverGameObject(int pointerId) => Engine.PointerOverUI != null;
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

        /// Returns the host's Engine.PointerOverUI, if any.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (Engine.PointerOverUI != null) raycastResults.Add(new RaycastResult { gameObject = Engine.PointerOverUI, screenPosition = eventData.position });
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public Vector2 screenPosition { get; set; }
        public float distance { get; set; }
        public bool isValid => gameObject != null;
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
        public GameObject selectedObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public int pointerId { get; set; }
        public int clickCount { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public InputButton button { get; set; }

        public enum InputButton { Left, Right, Middle }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
