// Stand-in for the on-screen joystick base class (a third-party plug-in in the global namespace).
// It keeps the stick's input vector; the game's AdvancedFloatingJoystick moves it.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    [SerializeField] protected RectTransform background;
    [SerializeField] protected RectTransform handle;
    [SerializeField] protected float handleLimit = 1f;
    protected Vector2 inputVector = Vector2.zero;
    protected bool IsCtrlAble = true;

    public float Horizontal
    {
        get { return inputVector.x; }
    }

    public float Vertical
    {
        get { return inputVector.y; }
    }

    // The stick reaches no further than the edge of its background.
    protected void ClampJoystick()
    {
        if (inputVector.magnitude > 1f)
        {
            inputVector = inputVector.normalized;
        }
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
    }
}
