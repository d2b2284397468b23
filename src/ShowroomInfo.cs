using UnityEngine;

/// <summary>
/// Sits on the scene object named ShowroomInfo. Tells ZoomPanCamera whether it shows the HQ
/// picture, and the position and FOV the HQ camera starts from.
/// </summary>
public class ShowroomInfo : MonoBehaviour
{
    public bool is2DFrom3D;
    public Vector3 hqCameraPosition;
    public float hqCameraFov;
}
