/*
 * A ScriptableObject asset describing one model: Is3D, IsComingsoon and HasHq flags, an
 * HqCameraSettings block with a camera position and field of view, and six URL strings. The Hq
 * properties read and write straight through to the nested block. The URL getters trim whitespace
 * on each read and leave the stored text as typed.
 */
using UnityEngine;

public class ModelConfig : ScriptableObject
{
    [SerializeField]
    private bool is3D = true;
    [SerializeField]
    private bool isComingsoon;
    [SerializeField]
    private bool hasHq;
    /// <summary>
    /// Serialized inline; a newly created asset starts with position (0, 1.25, 1.5) and field of
    /// view 10.
    /// </summary>
    [SerializeField]
    private HqCameraSettings hqCamera;

    [SerializeField]
    private string url1 = string.Empty;
    [SerializeField]
    private string url2 = string.Empty;
    [SerializeField]
    private string url3 = string.Empty;
    [SerializeField]
    private string url4 = string.Empty;
    [SerializeField]
    private string url5 = string.Empty;
    [SerializeField]
    private string url6 = string.Empty;

    public bool Is3D
    {
        get { return is3D; }
        set { is3D = value; }
    }

    public bool IsComingsoon
    {
        get { return isComingsoon; }
        set { isComingsoon = value; }
    }

    public bool HasHq
    {
        get { return hasHq; }
        set { hasHq = value; }
    }

    public Vector3 HqCameraPosition
    {
        get { return hqCamera.Position; }
        set { hqCamera.Position = value; }
    }

    public float HqCameraFov
    {
        get { return hqCamera.Fov; }
        set { hqCamera.Fov = value; }
    }

    /// <summary>
    /// Url1 to Url6 have no setters, so their values come from the serialized asset.
    /// </summary>
    public string Url1
    {
        get { return url1.Trim(); }
    }

    public string Url2
    {
        get { return url2.Trim(); }
    }

    public string Url3
    {
        get { return url3.Trim(); }
    }

    public string Url4
    {
        get { return url4.Trim(); }
    }

    public string Url5
    {
        get { return url5.Trim(); }
    }

    public string Url6
    {
        get { return url6.Trim(); }
    }
}

[System.Serializable]
internal class HqCameraSettings
{
    [SerializeField]
    private Vector3 position = new Vector3(0.0f, 1.25f, 1.5f);
    [SerializeField]
    private float fov = 10.0f;

    public Vector3 Position
    {
        get { return position; }
        set { position = value; }
    }

    public float Fov
    {
        get { return fov; }
        set { fov = value; }
    }
}
