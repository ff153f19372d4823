// Part of the stand-in for the Unity engine: UnityEngine.UI components (state; Button clicks, ScrollRect drag).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : MaskableGraphic
    {
        string value = "";
        public virtual string text { get { return value; } set { this.value = value ?? ""; } }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    /// A click (the host's, or OnPointerClick) invokes onClick when active, enabled and interactable.
    public class Button : Selectable, IPointerClickHandler
    {
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        /// <summary>
        /// The eventData argument is never read, so any pointer button clicks here. Unity's Button
        /// ignores every button but the left one.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }

        public class ButtonClickedEvent : UnityEvent { }
    }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        /// <summary>
        /// In this stub, movementType, velocity and verticalNormalizedPosition are only stored, and
        /// the drag below reads none of them. In Unity they limit and continue a drag, and setting
        /// the normalized position moves the content.
        /// </summary>
        public RectTransform content { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public Vector2 velocity { get; set; }
        public float verticalNormalizedPosition { get; set; }
        bool dragging;
        Vector2 last;

        /// The engine's drag: a pointer pressed over the rect moves content by the pointer's movement until
        /// released (canvas units are screen pixels from the screen's centre).
        void Update()
        {
            Vector2 pointer = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 p = transform.InverseTransformPoint(GetComponentInParent<Canvas>().transform.TransformPoint(pointer - new Vector2(Screen.width, Screen.height) / 2f));
                Vector2 size = ((RectTransform)transform).sizeDelta;
                dragging = Mathf.Abs(p.x) <= size.x / 2f && Mathf.Abs(p.y) <= size.y / 2f;
                last = pointer;
            }
            if (dragging && Input.GetMouseButton(0))
            {
                content.anchoredPosition += new Vector2(horizontal ? pointer.x - last.x : 0f, vertical ? pointer.y - last.y : 0f);
            }
            last = pointer;
        }

        public enum MovementType { Unrestricted, Elastic, Clamped }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; } = true;
    }

    public class GraphicRaycaster : BaseRaycaster { }

    [RequireComponent(typeof(RectTransform))]
    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class VerticalLayoutGroup : UIBehaviour
    {
        public float spacing { get; set; }
    }
}

namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public bool pixelPerfect { get; set; }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    /// 3D text (legacy TextMesh): state only.
    public class TextMesh : Component
    {
        string value = "";
        public string text { get { return value; } set { this.value = value ?? ""; } }
        public Color color { get; set; } = Color.white;
    }
}
