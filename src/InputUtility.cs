/*
 * Maps mouse input to gesture queries. A left-only drag is a swipe, a held middle button is a
 * double swipe, and the scroll wheel stands in for pinch.
 */
using UnityEngine;

public static class InputUtility {

    /// <summary>
    /// Converts screen pixels into rect units; a rect 1920 wide on a 960-pixel screen gives x = 2.
    /// </summary>
    public static Vector2 CalcInputScale(RectTransform rect) {
        return new Vector2(rect.sizeDelta.x / Screen.width,
                           rect.sizeDelta.y / Screen.height);
    }

    public static float GetPinchValue() {
        // The scroll axis is negated and scaled by 10, so an axis of 0.1 gives -1.
        return -Input.GetAxis("Mouse ScrollWheel") * 10f;
    }

    public static Vector2 GetInputPosition() {
        // Only y is negated; callers reading x get raw screen pixels.
        return new Vector2(Input.mousePosition.x, -Input.mousePosition.y);
    }

    public static bool IsDoubleSwiping() {
        return Input.GetMouseButton(2);
    }

    public static bool IsSwiping() {
        return Input.GetMouseButton(0) && !Input.GetMouseButton(1);
    }

    public static bool IsInputFree() {
        return !Input.GetMouseButton(0) &&
               !Input.GetMouseButton(1) &&
               !Input.GetMouseButton(2) &&
               Input.GetAxis("Mouse ScrollWheel") == 0;
    }
}
