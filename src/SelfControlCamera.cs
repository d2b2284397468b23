/*
 * Runs an orbit-style viewer: the camera object pans and zooms, yawRotator turns the view about
 * its up axis, and pitchRotator tilts it between level and -90 degrees about x. Update first gives
 * a running reset priority, then auto-rotation and held pan buttons. Only when none of these run
 * and the pointer is off UI does it read input, trying pinch zoom, then double-swipe pan, then
 * swipe rotate. ResetPanning eases everything back to the bases captured in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelfControlCamera : MonoBehaviour
{
    [SerializeField]
    private RectTransform baseRect;
    [SerializeField]
    private GameObject yawRotator;
    [SerializeField]
    private GameObject pitchRotator;
    [SerializeField]
    private float zoomSpeed = 1.0f;
    [SerializeField]
    private float panSpeed = 0.1f;
    [SerializeField]
    private float fixedPanSpeed = 5.0f;
    [SerializeField]
    private float rotateSpeed = 1.0f;
    [SerializeField]
    private float autoRotateSpeed = 1.0f;
    [SerializeField]
    private float resetSpeed = 20.0f;
    [SerializeField]
    private float baseFov = 60.0f;
    [SerializeField]
    private float maxFov = 75.0f;
    [SerializeField]
    private float minFov = 10.0f;
    [SerializeField]
    private float modelHeight = 1.8f;
    [SerializeField]
    private float modelWidth = 1.0f;

    private float maxPanX, minPanX, maxPanY, minPanY;
    private Quaternion minPitch, maxPitch;
    /// <summary>
    /// Pitch as a 0..1 fraction between minPitch and maxPitch; Rotate accumulates into it and a
    /// finished reset sets it back to 0.
    /// </summary>
    private float pitchRate;
    private Camera selfCamera;
    private Vector3 basePosition;
    /// <summary>
    /// Whether input was free at the end of the previous frame; DetectRotateInput only anchors a
    /// new rotation when it is true.
    /// </summary>
    private bool isLastInputFree;
    private bool isResetting, isAutoRotating;
    private bool isFixedPanningLeft, isFixedPanningRight, isFixedPanningUp, isFixedPanningDown;

    private bool isPanning, isRotating;

    private Vector3 beforeReset;
    private float resetRateSpeed, resetRate;
    private Vector2 beforeInputPosition, currentInputPosition, inputScale;
    private float preFov;
    private Quaternion baseYawRotation, basePitchRotation, preYawRotation, prePitchRotation;

    private void Start()
    {
        // Per-axis factor applied to every pointer delta before it reaches Pan or Rotate.
        inputScale = InputUtility.CalcInputScale(baseRect);

        // X stays within half the model width on either side of 0; with width 1 that range is -0.5
        // to 0.5.
        maxPanX = modelWidth / 2;
        minPanX = -maxPanX;
        // The Y limits are offset by the yaw rotator's height: with that height at 1.0 and
        // modelHeight 1.8, y spans -1.0 to 0.8.
        maxPanY = modelHeight - yawRotator.transform.position.y;
        minPanY = -yawRotator.transform.position.y;

        minPitch = Quaternion.Euler(new Vector3());
        maxPitch = Quaternion.Euler(new Vector3(-90, 0, 0));
        pitchRate = 0;
        // Puts the pitch rotator at identity so it matches pitchRate 0 before the base rotations
        // are captured.
        pitchRotator.transform.rotation = minPitch;

        baseYawRotation = yawRotator.transform.rotation;
        basePitchRotation = pitchRotator.transform.rotation;
        preYawRotation = baseYawRotation;
        prePitchRotation = basePitchRotation;

        selfCamera = GetComponent<Camera>();
        if (selfCamera == null)
        {
            selfCamera = Camera.main;
        }
        selfCamera.fieldOfView = baseFov;
        preFov = baseFov;

        // Only x and y of this base are used as given; ResetPanning overwrites z with the camera's
        // current z.
        basePosition = new Vector3(0f, 0f, 1.5f);

        isResetting = false;
        isAutoRotating = false;
        isFixedPanningLeft = false;
        isFixedPanningRight = false;
        isFixedPanningUp = false;
        isFixedPanningDown = false;
        isPanning = false;
    }

    private void Update()
    {
        bool isOperation = false;

        if (isResetting)
        {
            isOperation = true;
            ReturnToBasePosition();
        }
        else
        {
            if (isAutoRotating)
            {
                isOperation = true;
                Rotate(-autoRotateSpeed, 0.0f);
            }
            // The else-if chain lets only one held direction pan per frame: left wins over right,
            // right over up and up over down.
            if (isFixedPanningLeft)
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
        }

        // Zoom, pan and rotate short-circuit in that order: a pinch skips pan and rotate, and an
        // active pan skips rotate. Any automatic or button-driven movement skips all three.
        if(!isOperation && !EventSystem.current.IsPointerOverGameObject() && !DetectZoomInput() && !DetectPanInput())
        {
            DetectRotateInput();
        }

        // Recorded after input handling so the next frame sees this frame's state.
        isLastInputFree = InputUtility.IsInputFree();
    }

    private bool DetectZoomInput()
    {
        float input = InputUtility.GetPinchValue();
        if (input != 0)
        {
            // Clearing both flags makes a later pan or rotate re-anchor instead of jumping by the
            // distance moved during the pinch.
            isRotating = false;
            isPanning = false;

            Zoom(input);
            return true;
        }

        return false;
    }

    private void Zoom(float input)
    {
        // Clamped to minFov..maxFov: at 60, a pinch of 20 with zoomSpeed 1 gives 80, which is held
        // at 75.
        float fov = selfCamera.fieldOfView + (input * zoomSpeed);
        fov = fov > maxFov ? maxFov : fov;
        fov = fov < minFov ? minFov : fov;

        selfCamera.fieldOfView = fov;
    }

    private bool DetectPanInput()
    {
        if (InputUtility.IsDoubleSwiping())
        {
            isRotating = false;

            // The first frame only stores the anchor, yet still returns true, so rotation is
            // skipped.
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

        // Scaling by fieldOfView / baseFov slows panning when zoomed in: at 30 against 60 it moves
        // half as far. A held button at the defaults moves 5 × 0.1 = 0.5 units a second at the
        // base field of view.
        nextCameraPosition.x += xInput * panSpeed * Time.deltaTime * (selfCamera.fieldOfView / baseFov);
        nextCameraPosition.x = nextCameraPosition.x > maxPanX ? maxPanX : nextCameraPosition.x;
        nextCameraPosition.x = nextCameraPosition.x < minPanX ? minPanX : nextCameraPosition.x;

        nextCameraPosition.y += yInput * panSpeed * Time.deltaTime * (selfCamera.fieldOfView / baseFov);
        nextCameraPosition.y = nextCameraPosition.y > maxPanY ? maxPanY : nextCameraPosition.y;
        nextCameraPosition.y = nextCameraPosition.y < minPanY ? minPanY : nextCameraPosition.y;

        transform.localPosition = nextCameraPosition;
    }

    private bool DetectRotateInput()
    {
        if (InputUtility.IsSwiping())
        {
            isPanning = false;

            // Anchoring needs isLastInputFree, so if input was not free on the previous frame, no
            // anchor is stored and nothing rotates this frame.
            if (!isRotating)
            {
                // 指が当たっていなかった場合のみ指を離しても慣性が効くように
                if (isLastInputFree)
                {
                    beforeInputPosition = InputUtility.GetInputPosition();
                    isRotating = true;
                }
            }
            else
            {
                currentInputPosition = InputUtility.GetInputPosition();
                Vector2 deltaInputPosition = Vector2.Scale(currentInputPosition - beforeInputPosition, inputScale);
                Rotate(deltaInputPosition.x, deltaInputPosition.y);
                beforeInputPosition = InputUtility.GetInputPosition();
            }
        }
        else
        {
            isRotating = false;
        }

        return isRotating;
    }

    private void Rotate(float yawInput, float pitchInput)
    {
        // Yaw turns about the rotator's own up axis by 10 × input × rotateSpeed × deltaTime
        // degrees; auto-rotation passes -autoRotateSpeed, about -10 degrees a second at the
        // defaults.
        Quaternion yawDelta = Quaternion.Euler(0, 10 * yawInput * rotateSpeed * Time.deltaTime, 0);
        yawRotator.transform.rotation = yawRotator.transform.rotation * yawDelta;

        // Pitch accumulates as a clamped fraction: input 50 at rotateSpeed 1 over 0.02 s adds 0.2,
        // which lerps to 18 of the 90 degrees.
        pitchRate += pitchInput * rotateSpeed * Time.deltaTime / 5;
        pitchRate = Mathf.Clamp01(pitchRate);
        pitchRotator.transform.localRotation = Quaternion.Lerp(minPitch, maxPitch, pitchRate);
    }

    private void ReturnToBasePosition()
    {
        // resetRate climbs from 0 to 1 at the rate set in ResetPanning; at 1 every value snaps to
        // its base and pitchRate returns to 0, so later pitch input starts from level.
        resetRate += resetRateSpeed * Time.deltaTime;

        if (resetRate < 1)
        {
            transform.localPosition = Vector3.Lerp(beforeReset, basePosition, resetRate);
            yawRotator.transform.rotation = Quaternion.Lerp(preYawRotation, baseYawRotation, resetRate);
            pitchRotator.transform.rotation = Quaternion.Lerp(prePitchRotation, basePitchRotation, resetRate);
            selfCamera.fieldOfView = Mathf.Lerp(preFov, baseFov, resetRate);
        }
        else
        {
            transform.localPosition = basePosition;
            yawRotator.transform.rotation = baseYawRotation;
            pitchRotator.transform.rotation = basePitchRotation;
            pitchRate = 0;
            selfCamera.fieldOfView = baseFov;
            isResetting = false;
        }
    }

    public void ResetPanning()
    {
        isResetting = true;
        beforeReset = transform.localPosition;
        basePosition.z = beforeReset.z; // 真正面に至ったときに位置が変わってしまわないように
        resetRate = 0;
        // With resetSpeed 20 and 0.5 units to travel, the rate is 40 and the reset ends after 1/40
        // s. Only position distance counts, so with no position change the reset completes on its
        // first frame, whatever the rotation or field of view.
        resetRateSpeed = resetSpeed / (beforeReset - basePosition).magnitude;
        preYawRotation = yawRotator.transform.rotation;
        prePitchRotation = pitchRotator.transform.rotation;
        preFov = selfCamera.fieldOfView;
    }

    public void TriggerAutoRotating()
    {
        isAutoRotating = !isAutoRotating;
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
