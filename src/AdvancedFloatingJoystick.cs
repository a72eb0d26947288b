/*
 * Floating on-screen joystick. A press moves the background and the center to the touch point. A
 * drag maps the offset from that center to an input vector no longer than 1. A release takes
 * effect only after 0.3 seconds of unscaled time, so a new press inside that window keeps dragging
 * from the old center instead of re-centering. When the window runs out, Update zeroes the input
 * and the handle and moves the background back to its stored start position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Start position is captured in Awake, and the background is reset to it on every enable and after
/// each deferred release.
/// </summary>
public class AdvancedFloatingJoystick : Joystick {
    Vector2 joystickCenter = Vector2.zero;

    public Vector2 BGInitPosition;

    /// <summary>
    /// Unscaled time at which a pending release takes effect; -1 means no release is pending.
    /// </summary>
    float doPointerUpAt = -1;

    void Awake() {
        GetInitBGPosition();
    }

    public void GetInitBGPosition() {
        // A zero value counts as unset, so a background whose stored position is exactly the
        // origin is read again on every call.
        if (BGInitPosition == Vector2.zero) {
            RectTransform bgRect = background.GetComponent<RectTransform>();
            if (bgRect != null) {
                BGInitPosition = bgRect.anchoredPosition;
            }
        }
    }

    public void OnEnable() {
        ResetToInitPosition();
    }

    public void ResetToInitPosition() {
        RectTransform bgRect = background.GetComponent<RectTransform>();
        if (bgRect != null) {
            bgRect.anchoredPosition = BGInitPosition;
        }
    }

    public override void OnDrag(PointerEventData eventData) {
        // Any drag cancels a pending release.
        doPointerUpAt = -1;

        if (!IsCtrlAble) {
            return;
        }

        Vector2 direction = eventData.position - joystickCenter;
        // Radius is half the background width. With width 200 the radius is 100, so an offset of
        // (50,0) gives (0.5,0) and an offset of (300,0) is clipped to (1,0).
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        ClampJoystick();
        // Converts the input back to pixels using the same radius, scaled by handleLimit.
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }

    public override void OnPointerDown(PointerEventData eventData) {
        // A press inside the release window is treated as a drag, so the joystick keeps its
        // previous center.
        if (doPointerUpAt > 0) {
            this.OnDrag(eventData);
            return;
        }

        doPointerUpAt = -1;

        if (!IsCtrlAble) {
            return;
        }

        background.gameObject.SetActive(true);
        background.position = eventData.position;
        handle.anchoredPosition = Vector2.zero;
        joystickCenter = eventData.position;
    }

    public override void OnPointerUp(PointerEventData eventData) {
        // Input is not cleared here; Update clears it once 0.3 s have passed, unless a drag or
        // press cancels that first.
        doPointerUpAt = Time.unscaledTime + 0.3f;
    }

    public void Update() {
        if (doPointerUpAt > 0 && doPointerUpAt < Time.unscaledTime) {
            doPointerUpAt = -1;
            inputVector = Vector2.zero;
            handle.anchoredPosition = Vector2.zero;
            ResetToInitPosition();
        }
    }
}
