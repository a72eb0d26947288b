// Stand-in for Unity's uGUI (UnityEngine.UI), its events (UnityEngine.Events) and its pointer
// input (UnityEngine.EventSystems). Nothing is drawn: the components hold what the scripts set.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> _calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in _calls.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        private Color _color = Color.white;

        public virtual Color color
        {
            get { return _color; }
            set { _color = value; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : MaskableGraphic
    {
        private string _text = "";

        public virtual string text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get; set; }
    }

    public class Slider : Selectable
    {
        private float _value;

        /// <summary>Kept between the slider's ends, 0 and 1.</summary>
        public virtual float value
        {
            get { return _value; }
            // Always clamped to 0..1 and raises no event, unlike Unity, whose Slider clamps to its
            // minValue and maxValue and invokes onValueChanged when the value changes.
            set { _value = Mathf.Clamp01(value); }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        /// <summary>1 is the top of the content, 0 its bottom.</summary>
        public float verticalNormalizedPosition { get; set; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        /// <summary>A tap on the button: its listeners run while it is interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // The pointer data is ignored and the component's own enabled flag is not checked,
            // unlike Unity, which answers only the left button and only while the button is active
            // and enabled.
            if (interactable && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }
    }

    public class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }

    /// <summary>Lays nothing out here: it holds the cell size and padding the scripts set.</summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
    }
}
