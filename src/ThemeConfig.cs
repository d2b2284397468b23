/*
 * A ScriptableObject asset for one theme: a display name, a model-name list with an Is3modelsMode
 * flag, initial rotations for the preview and showroom scenes, and ambient and directional light
 * values. Three nested serializable classes hold the grouped values. ThemeConfig's properties read
 * and write straight through to those classes, so the class keeps no derived state of its own.
 */
using UnityEngine;

public class ThemeConfig : ScriptableObject
{
    [SerializeField]
    private string displayName;
    [SerializeField]
    private bool is3modelsMode;
    /// <summary>
    /// The array is handed out by reference through ModelNames, so changing its elements changes
    /// this object's stored list.
    /// </summary>
    [SerializeField]
    private string[] modelNames;
    /// <summary>
    /// Nested groups are serialized inline; writing through a property changes the field of the
    /// group held by this instance.
    /// </summary>
    [SerializeField]
    private InitialRotationSettings initialRotation;
    [SerializeField]
    private AmbientLightSettings ambientLight;
    [SerializeField]
    private DirectionalLightSettings directionalLight;

    public string DisplayName
    {
        get
        {
            return displayName;
        }

        set
        {
            displayName = value;
        }
    }

    public bool Is3modelsMode
    {
        get
        {
            return is3modelsMode;
        }

        set
        {
            is3modelsMode = value;
        }
    }

    /// <summary>
    /// Assigning replaces the stored reference as given, including null.
    /// </summary>
    public string[] ModelNames
    {
        get
        {
            return modelNames;
        }

        set
        {
            modelNames = value;
        }
    }

    public float PreviewSceneRotation
    {
        get
        {
            return initialRotation.PreviewScene;
        }

        set
        {
            initialRotation.PreviewScene = value;
        }
    }

    public float ShowroomSceneRotation
    {
        get
        {
            return initialRotation.ShowroomScene;
        }

        set
        {
            initialRotation.ShowroomScene = value;
        }
    }

    /// <summary>
    /// Color is a struct, so the getter returns a copy; a changed color takes effect only when it
    /// is assigned back through the setter.
    /// </summary>
    public Color SkyColor
    {
        get
        {
            return ambientLight.SkyColor;
        }
        set
        {
            ambientLight.SkyColor = value;
        }
    }

    public Color EquatorColor
    {
        get
        {
            return ambientLight.EquatorColor;
        }
        set
        {
            ambientLight.EquatorColor = value;
        }
    }
    
    public Color GroundColor
    {
        get
        {
            return ambientLight.GroundColor;
        }
        set
        {
            ambientLight.GroundColor = value;
        }
    }

    public Vector3 LightRotation
    {
        get
        {
            return directionalLight.Rotation;
        }

        set
        {
            directionalLight.Rotation = value;
        }
    }

    public Color LightColor
    {
        get
        {
            return directionalLight.Color;
        }

        set
        {
            directionalLight.Color = value;
        }
    }

    /// <summary>
    /// Intensity has no range limit in the inspector or the setter.
    /// </summary>
    public float LightIntensity
    {
        get
        {
            return directionalLight.Intensity;
        }

        set
        {
            directionalLight.Intensity = value;
        }
    }

    public float ShadowStrength
    {
        get
        {
            return directionalLight.ShadowStrength;
        }

        set
        {
            directionalLight.ShadowStrength = value;
        }
    }
}

/// <summary>
/// Range(0, 360) limits only the inspector slider; the PreviewScene and ShowroomScene setters
/// accept any value.
/// </summary>
[System.Serializable]
internal class InitialRotationSettings
{
    [SerializeField, Range(0, 360)]
    private float previewScene;
    [SerializeField, Range(0, 360)]
    private float showroomScene;

    public float PreviewScene
    {
        get
        {
            return previewScene;
        }

        set
        {
            previewScene = value;
        }
    }

    public float ShowroomScene
    {
        get
        {
            return showroomScene;
        }

        set
        {
            showroomScene = value;
        }
    }
}

/// <summary>
/// ColorUsage(false, true) hides alpha and enables HDR in the inspector color picker, so values
/// above 1 can be stored.
/// </summary>
[System.Serializable]
internal class AmbientLightSettings
{
    [SerializeField, ColorUsage(false, true)]
    private Color skyColor;
    [SerializeField, ColorUsage(false, true)]
    private Color equatorColor;
    [SerializeField, ColorUsage(false, true)]
    private Color groundColor;

    public Color SkyColor
    {
        get
        {
            return skyColor;
        }

        set
        {
            skyColor = value;
        }
    }

    public Color EquatorColor
    {
        get
        {
            return equatorColor;
        }

        set
        {
            equatorColor = value;
        }
    }

    public Color GroundColor
    {
        get
        {
            return groundColor;
        }

        set
        {
            groundColor = value;
        }
    }
}

/// <summary>
/// Only shadowStrength carries a Range, 0 to 1, and like the others it is limited in the inspector
/// only.
/// </summary>
[System.Serializable]
internal class DirectionalLightSettings
{
    [SerializeField]
    private Vector3 rotation;
    [SerializeField]
    private Color color;
    [SerializeField]
    private float intensity;
    [SerializeField, Range(0, 1)]
    private float shadowStrength;

    public Vector3 Rotation
    {
        get
        {
            return rotation;
        }

        set
        {
            rotation = value;
        }
    }

    public Color Color
    {
        get
        {
            return color;
        }

        set
        {
            color = value;
        }
    }

    public float Intensity
    {
        get
        {
            return intensity;
        }

        set
        {
            intensity = value;
        }
    }

    public float ShadowStrength
    {
        get
        {
            return shadowStrength;
        }

        set
        {
            shadowStrength = value;
        }
    }
}
