/*
 * Pans and zooms the camera over a flat view without rotating it. Start finds ShowroomInfo and
 * copies its is2DFrom3D flag into isHQ, which switches the base and minimum field of view.
 * InitializeCameraSetting must then supply the pan limits; until it does, every limit is 0 and any
 * pan clamps x and y to 0. Each frame, Update runs a reset or one held pan button first, otherwise
 * a pinch zoom, otherwise a double-swipe pan, and then refreshes or hides the debug readout.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZoomPanCamera : MonoBehaviour
{
    [SerializeField]
    private RectTransform baseRect;
    [SerializeField]
    private float zoomSpeed = 1.0f;
    [SerializeField]
    private float panSpeed = 0.1f;
    [SerializeField]
    private float fixedPanSpeed = 5.0f;
    [SerializeField]
    private float resetSpeed = 20.0f;
    [SerializeField]
    private GameObject cameraParameter;
    [SerializeField]
    private GameObject textObj;
    [SerializeField]
    private bool isDebug;
    /// <summary>
    /// Height of basePosition outside HQ mode.
    /// </summary>
    [SerializeField]
    private float baseHeight = 1.25f;
    [SerializeField]
    private float baseFov = 60.0f;
    /// <summary>
    /// In HQ mode InitializeCameraSetting overwrites this with the clamped hqCameraFov, and resets
    /// then return to it.
    /// </summary>
    [SerializeField]
    private float baseFov_HQ = 10.0f;
    [SerializeField]
    private float maxFov = 75.0f;
    [SerializeField]
    private float minFov = 10.0f;
    /// <summary>
    /// Lower zoom limit in HQ mode, used in place of minFov.
    /// </summary>
    [SerializeField]
    private float minFov_HQ = 3.0f;

    private Text cameraPositionText;
    private float maxPanX, minPanX, maxPanY, minPanY;
    private Camera selfCamera;
    private Vector3 basePosition;
    private bool isResetting;
    private bool isFixedPanningLeft, isFixedPanningRight, isFixedPanningUp, isFixedPanningDown;

    private bool isPanning;

    private Vector3 beforeReset;
    private float resetRateSpeed, resetRate;
    private Vector2 beforeInputPosition, currentInputPosition, inputScale;
    private GameObject showroomInfoObj;
    private ShowroomInfo showroomInfo;
    private bool isHQ;
    private float preFov;

    private void Start()
    {
        inputScale = InputUtility.CalcInputScale(baseRect);

        selfCamera = GetComponent<Camera>();
        if (selfCamera == null)
        {
            selfCamera = Camera.main;
        }

        // Requires an active object named ShowroomInfo that carries a ShowroomInfo component.
        showroomInfoObj = GameObject.Find("ShowroomInfo");

        showroomInfo = showroomInfoObj.GetComponent<ShowroomInfo>();
        isHQ = showroomInfo.is2DFrom3D;

        isResetting = false;
        isFixedPanningLeft = false;
        isFixedPanningRight = false;
        isFixedPanningUp = false;
        isFixedPanningDown = false;
        isPanning = false;

        cameraPositionText = textObj.GetComponent<Text>();
    }

    private void Update()
    {
        bool isOperation = false;

        // A reset outranks the held pan buttons, and only the first set button in left, right, up,
        // down order moves per frame.
        if (isResetting)
        {
            isOperation = true;
            ReturnToBasePosition();
        }
        else if (isFixedPanningLeft)
        {
            isOperation = true;
            Pan(fixedPanSpeed, 0.0f);
        }
        else if (isFixedPanningRight)
        {
            isOperation = true;
            Pan(-fixedPanSpeed, 0.0f);
        }
        else if (isFixedPanningUp)
        {
            isOperation = true;
            Pan(0.0f, fixedPanSpeed);
        }
        else if (isFixedPanningDown)
        {
            isOperation = true;
            Pan(0.0f, -fixedPanSpeed);
        }

        // A pinch that frame skips panning; a reset, a button pan or a pointer over UI skips both.
        if (!isOperation && !EventSystem.current.IsPointerOverGameObject() && !DetectZoomInput())
        {
            DetectPanInput();
        }

        if (isDebug)
        {
            // update text
            cameraPositionText.text = "CameraPosition = " + transform.localPosition.ToString("F2") +
                "\nFOV = " + selfCamera.fieldOfView.ToString("F2");
        }
        else
        {
            // With isDebug off, the parameter panel is switched off every frame.
            cameraParameter.SetActive(false);
        }
    }

    /// <summary>
    /// Callers supply the box that local x and y are clamped to; this must follow Start, which sets
    /// selfCamera and isHQ.
    /// </summary>
    public void InitializeCameraSetting(float maxX, float minX, float maxY, float minY)
    {
        maxPanX = maxX;
        minPanX = minX;
        maxPanY = maxY;
        minPanY = minY;

        if (isHQ)
        {
            // The HQ start point is clamped into the box: with maxX 0.5, an hqCameraPosition.x of
            // 0.8 becomes 0.5.
            float nextCameraPositionX = showroomInfo.hqCameraPosition.x > maxPanX ? maxPanX : showroomInfo.hqCameraPosition.x;
            nextCameraPositionX = nextCameraPositionX < minPanX ? minPanX : nextCameraPositionX;

            float nextCameraPositionY = showroomInfo.hqCameraPosition.y > maxPanY ? maxPanY : showroomInfo.hqCameraPosition.y;
            nextCameraPositionY = nextCameraPositionY < minPanY ? minPanY : nextCameraPositionY;

            // z is fixed at 1.5 until ResetPanning copies in the camera's current z.
            basePosition = new Vector3(nextCameraPositionX, nextCameraPositionY, 1.5f);
            transform.localPosition = basePosition;

            // The field of view is clamped to minFov_HQ..maxFov, so 2 becomes 3 and 80 becomes 75,
            // and the result becomes the HQ reset target.
            selfCamera.fieldOfView = showroomInfo.hqCameraFov > maxFov ? maxFov : showroomInfo.hqCameraFov;
            selfCamera.fieldOfView = selfCamera.fieldOfView < minFov_HQ ? minFov_HQ : selfCamera.fieldOfView;
            baseFov_HQ = selfCamera.fieldOfView;
        }
        else
        {
            // Outside HQ mode only the base is recorded; the camera keeps its position until a
            // reset moves it.
            basePosition = new Vector3(0.0f, baseHeight, 1.5f);
            selfCamera.fieldOfView = baseFov;
        }

        // ResetPanning replaces preFov again before any reset uses it.
        preFov = selfCamera.fieldOfView;
    }

    private bool DetectZoomInput()
    {
        float input = InputUtility.GetPinchValue();
        if (input != 0)
        {
            // Clearing isPanning makes the next pan re-anchor instead of jumping by the distance
            // moved during the pinch.
            isPanning = false;
            Zoom(input);
            return true;
        }

        return false;
    }

    private void Zoom(float input)
    {
        float fov = selfCamera.fieldOfView + (input * zoomSpeed);
        fov = fov > maxFov ? maxFov : fov;

        // HQ mode lets the zoom go tighter: 3 instead of 10 degrees.
        if (isHQ)
        {
            fov = fov < minFov_HQ ? minFov_HQ : fov;
        }
        else
        {
            fov = fov < minFov ? minFov : fov;
        }

        selfCamera.fieldOfView = fov;
    }

    private bool DetectPanInput()
    {
        if (InputUtility.IsDoubleSwiping())
        {

            // The first double-swipe frame only stores the anchor; later frames pan by the scaled
            // change since the previous frame.
            if (!isPanning)
            {
                beforeInputPosition = InputUtility.GetInputPosition();
                isPanning = true;
            }
            else
            {
                currentInputPosition = InputUtility.GetInputPosition();
                Vector2 deltaInputPosition = Vector2.Scale(currentInputPosition - beforeInputPosition, inputScale);
                Pan(deltaInputPosition.x, deltaInputPosition.y);
                beforeInputPosition = InputUtility.GetInputPosition();
            }
        }
        else
        {
            isPanning = false;
        }

        return isPanning;
    }

    private void Pan(float xInput, float yInput)
    {
        Vector3 nextCameraPosition = transform.localPosition;

        // Speed scales with fieldOfView / baseFov even in HQ mode, so at an HQ field of view of
        // 10, panning runs at a sixth of base speed.
        nextCameraPosition.x += xInput * panSpeed * Time.deltaTime * (selfCamera.fieldOfView / baseFov);
        nextCameraPosition.x = nextCameraPosition.x > maxPanX ? maxPanX : nextCameraPosition.x;
        nextCameraPosition.x = nextCameraPosition.x < minPanX ? minPanX : nextCameraPosition.x;

        nextCameraPosition.y += yInput * panSpeed * Time.deltaTime * (selfCamera.fieldOfView / baseFov);
        nextCameraPosition.y = nextCameraPosition.y > maxPanY ? maxPanY : nextCameraPosition.y;
        nextCameraPosition.y = nextCameraPosition.y < minPanY ? minPanY : nextCameraPosition.y;

        transform.localPosition = nextCameraPosition;
    }

    private void ReturnToBasePosition()
    {
        resetRate += resetRateSpeed * Time.deltaTime;

        // resetRate climbs from 0 to 1 at the rate ResetPanning set; at 1, position and field of
        // view snap to their bases and the reset ends.
        if (resetRate < 1)
        {
            transform.localPosition = Vector3.Lerp(beforeReset, basePosition, resetRate);

            // The field of view eases back to the HQ or normal base, whichever mode Start chose.
            if (isHQ)
            {
                selfCamera.fieldOfView = Mathf.Lerp(preFov, baseFov_HQ, resetRate);
            }
            else
            {
                selfCamera.fieldOfView = Mathf.Lerp(preFov, baseFov, resetRate);
            }
        }
        else
        {
            transform.localPosition = basePosition;

            if (isHQ)
            {
            selfCamera.fieldOfView = baseFov_HQ;
            }
            else
            {
            selfCamera.fieldOfView = baseFov;
            }

            isResetting = false;
        }
    }

    public void ResetPanning()
    {
        isResetting = true;
        beforeReset = transform.localPosition;
        basePosition.z = beforeReset.z; // 真正面に至ったときに位置が変わってしまわないように
        resetRate = 0;
        // The speed is divided by the distance, so the camera returns at resetSpeed units a
        // second: the farther it moved, the longer the reset takes.
        resetRateSpeed = resetSpeed / (beforeReset - basePosition).magnitude;
        // The field of view does not count toward the reset duration; a reset with no position
        // change finishes on its first frame.
        preFov = selfCamera.fieldOfView;
    }

    /// <summary>
    /// Each Begin sets a flag that Update acts on every frame until the matching End clears it.
    /// </summary>
    public void BeginFixedPanLeft()
    {
        isFixedPanningLeft = true;
    }

    public void EndFixedPanLeft()
    {
        isFixedPanningLeft = false;
    }

    public void BeginFixedPanRight()
    {
        isFixedPanningRight = true;
    }

    public void EndFixedPanRight()
    {
        isFixedPanningRight = false;
    }

    public void BeginFixedPanUp()
    {
        isFixedPanningUp = true;
    }

    public void EndFixedPanUp()
    {
        isFixedPanningUp = false;
    }

    public void BeginFixedPanDown()
    {
        isFixedPanningDown = true;
    }

    public void EndFixedPanDown()
    {
        isFixedPanningDown = false;
    }
}
