// Part of the stand-in for the Unity engine: UnityEngine.EventSystems (pointer over UI comes from the host).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public abstract class BaseRaycaster : UIBehaviour { }

    /// EventSystem.current always exists: the scene's own once one is built, else a default one.
    public class EventSystem : UIBehaviour
    {
        static EventSystem fallback;
        static EventSystem own;

        public static EventSystem current => own ? own : fallback ?? (fallback = new EventSystem());

        void Awake()
        {
            if (!own) own = this;
        }

        /// True only while the host's pointer is on a UI object (Engine.PointerOverUI).
        public bool IsPointerOverGameObject() => Engine.PointerOverUI != null;

        /// Returns the host's Engine.PointerOverUI, if any.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (Engine.PointerOverUI != null) raycastResults.Add(new RaycastResult { gameObject = Engine.PointerOverUI });
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
}
