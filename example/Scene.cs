// Does a scene's part for the app's scripts on the engine stand-in: creates the objects, sets their
// inspector fields, runs the frames, feeds the mouse and the head's roll, and turns a button press
// into a call of a public method.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each Build method wires its scene's objects by hand and captures the ones it reports in the
/// closure that Describe calls, so a Scene keeps no other state; all input and frames go through
/// the engine's static state.
/// </summary>
public class Scene
{
    /// <summary>
    /// Seconds per frame handed to Engine.RunFrame by the frames command, so 60 frames make one
    /// second of script time.
    /// </summary>
    public const float FrameTime = 1 / 60f;
    /// <summary>
    /// The index is the engine's button number, so the mouse command's loop sets button 0 from
    /// "left", 1 from "right" and 2 from "middle".
    /// </summary>
    private static readonly string[] buttonNames = { "left", "right", "middle" };

    private readonly Func<string> describe;

    /// <summary>
    /// Private, so a Scene comes only from Build, which supplies the closure.
    /// </summary>
    private Scene(Func<string> describe)
    {
        this.describe = describe;
    }

    /// <summary>
    /// Builds home, model, hq or vr in an empty engine. Its first frame is not run yet.
    /// </summary>
    public static Scene Build(string name)
    {
        // Reset runs before the name is checked, so an unknown name still leaves the engine empty
        // when the ArgumentException is thrown.
        Engine.Reset();
        switch (name)
        {
            case "home":
                return BuildHome();
            case "model":
                return BuildModel();
            case "hq":
                return BuildHq();
            case "vr":
                return BuildVr();
            default:
                throw new ArgumentException("no scene '" + name + "': give home, model, hq or vr");
        }
    }

    /// <summary>
    /// What the scene shows, in a line or two.
    /// </summary>
    public string Describe()
    {
        return describe();
    }

    /// <summary>
    /// One command: mouse X Y [left] [right] [middle] [ui], scroll V, roll DEG,
    /// press METHOD [NUMBER] or frames N.
    /// </summary>
    public void Run(string line)
    {
        // RemoveEmptyEntries lets extra spaces pass; a blank line gives no words, so
        // FirstOrDefault is null and the line falls to the default case.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "mouse":
                // Only two numbers are read and z stays 0; a missing or unparsable coordinate
                // throws here, before any button state changes.
                Input.mousePosition = new Vector3(Number(words, 1), Number(words, 2), 0);
                // Every button is set on each mouse command: one not named in this line is
                // released, so "mouse 10 20" after "mouse 10 20 left" lets go of the left button.
                for (int button = 0; button < buttonNames.Length; button++)
                {
                    Input.SetMouseButton(button, words.Contains(buttonNames[button]));
                }
                // The pointer-over-UI flag is passed the same way, true only while "ui" is in this
                // line.
                EventSystem.current.SetPointerOverGameObject(words.Contains("ui"));
                break;
            case "scroll":
                // The value lasts one frame, since RunFrame sets the wheel back to 0 at its end,
                // so a scroll needs a following frames command to be seen.
                Input.SetScrollWheel(Number(words, 1));
                break;
            case "roll":
                // Only BuildVr creates an object named Head, so in the other scenes this command
                // throws.
                GameObject head = GameObject.Find("Head") ?? throw new ArgumentException("this scene has no head");
                // x and y are zeroed and z takes the given degrees, so each roll replaces the last
                // one rather than adding to it.
                head.transform.localEulerAngles = new Vector3(0, 0, Number(words, 1));
                break;
            case "press":
                // Every word after the method name must be a number; i + 2 points Number at that
                // word's own place so its error names the right position. ToArray parses all of
                // them before Press searches.
                Press(words.ElementAtOrDefault(1), words.Skip(2).Select((word, i) => (object)Number(words, i + 2)).ToArray());
                break;
            case "frames":
                // The cast truncates toward zero: "frames 2.9" runs 2 frames, and zero or a
                // negative count runs none.
                for (int frame = (int)Number(words, 1); frame > 0; frame--)
                {
                    Engine.RunFrame(FrameTime);
                }
                break;
            default:
                throw new ArgumentException("unknown command '" + line + "'");
        }
    }

    /// <summary>
    /// The invariant culture makes "." the decimal point on any machine; index counts from 0 but
    /// the message from 1, so "scroll x" reports word 2.
    /// </summary>
    private static float Number(string[] words, int index)
    {
        if (index < words.Length && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
        {
            return number;
        }
        throw new ArgumentException("'" + words[0] + "' wants a number at word " + (index + 1));
    }

    /// <summary>
    /// A UI button: calls the public method of that name, taking that many numbers, on the first
    /// active component that has one.
    /// </summary>
    private static void Press(string methodName, object[] numbers)
    {
        // Only components on objects active in the hierarchy are searched, in the order they were
        // added, so a component on a hidden object is never called.
        foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            // DeclaredOnly skips inherited members such as StartCoroutine; only name and parameter
            // count are compared, and the arguments are boxed floats.
            MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == numbers.Length);
            if (method != null)
            {
                // DoNotWrapExceptions lets an exception from the called method surface as itself,
                // not as a TargetInvocationException, so an ArgumentException thrown there reaches
                // the caller unchanged.
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, numbers, null);
                return;
            }
        }
        throw new ArgumentException("no button calls '" + methodName + "' with " + numbers.Length + " number(s)");
    }

    /// <summary>
    /// Sets an inspector field, as the scene file does.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        // GetField searches the runtime type, which does not include private fields of its base
        // classes; a name the type lacks gives null, and the call then throws
        // NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    private static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    private static RectTransform BaseRect()
    {
        RectTransform baseRect = new GameObject("Canvas").AddComponent<RectTransform>();
        // The same 1920 by 1080 that Screen reports by default.
        baseRect.sizeDelta = new Vector2(1920, 1080);
        return baseRect;
    }

    private static string F2(float value)
    {
        return value.ToString("F2", CultureInfo.InvariantCulture);
    }

    private static Scene BuildHome()
    {
        GameObject sphere = new GameObject("BgSphere");
        MeshRenderer sphereRenderer = sphere.AddComponent<MeshRenderer>();
        // Added before HomeScene below, and RunFrame starts behaviours in the order they were
        // added, so BgSphere starts first in frame one as HomeScene needs.
        BgSphere bgSphere = sphere.AddComponent<BgSphere>();

        // The three arrays line up by index: theme i is named themeNames[i], shown as
        // displayNames[i] and turned rotations[i] degrees in its preview.
        string[] themeNames = { "forest", "beach", "city" };
        string[] displayNames = { "Forest", "Beach", "City" };
        float[] rotations = { 30, 150, 270 };
        ThemesConfig themesConfig = ScriptableObject.CreateInstance<ThemesConfig>();
        themesConfig.ThemeNames = themeNames;
        ThemeConfig[] themeConfigs = new ThemeConfig[themeNames.Length];
        Texture[] previewImages = new Texture[themeNames.Length];
        for (int i = 0; i < themeNames.Length; i++)
        {
            themeConfigs[i] = ScriptableObject.CreateInstance<ThemeConfig>();
            themeConfigs[i].DisplayName = displayNames[i];
            themeConfigs[i].PreviewSceneRotation = rotations[i];
            // The texture's name is how Describe tells which preview the sphere shows.
            previewImages[i] = new Texture { name = themeNames[i] + " preview" };
        }

        GameObject slotPrefab = new GameObject("ThemeSlot");
        slotPrefab.AddComponent<RectTransform>();
        slotPrefab.AddComponent<ThemeSlot>();
        slotPrefab.AddComponent<RawImage>();
        GameObject openButton = new GameObject("OpenButton");
        Text openButtonLabel = Child("Label", openButton).AddComponent<Text>();
        ThemeSlots themeSlots = new GameObject("ThemeSlots").AddComponent<ThemeSlots>();
        HomeScene homeScene = new GameObject("HomeScene").AddComponent<HomeScene>();
        // HomeScene.Start reads its fields in the first frame, so all wiring is done here, before
        // Build returns and that frame runs.
        Set(themeSlots, "homeScene", homeScene);
        Set(themeSlots, "baseRect", BaseRect());
        Set(themeSlots, "openButtonLabel", openButtonLabel);
        Set(themeSlots, "openButton", openButton);
        Set(themeSlots, "themeSlotPrefab", slotPrefab);
        Set(homeScene, "themesConfig", themesConfig);
        Set(homeScene, "themeConfigs", themeConfigs);
        Set(homeScene, "previewImages", previewImages);
        Set(homeScene, "themeSlots", themeSlots);
        Set(homeScene, "bgSphere", bgSphere);

        return new Scene(() =>
        {
            // Slots are read from ThemeSlots' child transforms and sorted by Index, so the x list
            // follows theme order whatever the children's order.
            var slotsX = themeSlots.transform.Cast<Transform>().Select(t => t.GetComponent<ThemeSlot>())
                .OrderBy(slot => slot.Index).Select(slot => slot.XPos.ToString("F0", CultureInfo.InvariantCulture));
            return "open button '" + openButtonLabel.text + "', selected " + themeSlots.SelectedThemeName +
                   ", slots at x " + string.Join(" ", slotsX) +
                   "\nsphere " + (sphere.activeSelf ? "shown" : "hidden") + ": " + sphereRenderer.material.GetTexture("_MainTex")?.name +
                   " turned " + F2(sphere.transform.localEulerAngles.y);
        });
    }

    private static Scene BuildModel()
    {
        RectTransform baseRect = BaseRect();
        GameObject yawRotator = new GameObject("YawRotator");
        yawRotator.transform.position = new Vector3(0, 1, 0);
        GameObject pitchRotator = Child("PitchRotator", yawRotator);
        GameObject cameraObject = Child("Camera", pitchRotator);
        // The camera sits 1.5 m out along PitchRotator's z, and YawRotator sits at (0, 1, 0), the
        // point both rotators turn it about.
        cameraObject.transform.localPosition = new Vector3(0, 0, 1.5f);
        Camera camera = cameraObject.AddComponent<Camera>();
        SelfControlCamera selfControlCamera = cameraObject.AddComponent<SelfControlCamera>();
        Set(selfControlCamera, "baseRect", baseRect);
        Set(selfControlCamera, "yawRotator", yawRotator);
        Set(selfControlCamera, "pitchRotator", pitchRotator);

        GameObject autoRotateButton = new GameObject("AutoRotateButton");
        Image icon = autoRotateButton.AddComponent<Image>();
        Set(autoRotateButton.AddComponent<TriggeredIconImage>(), "icons",
            new[] { new Sprite { name = "rotate" }, new Sprite { name = "stop" } });

        // Each UI object is named as its field.
        string[] controlNames = { "lightSetting", "backButton", "clockwiseButton", "setButton", "counterClockwiseButton", "ssButton" };
        GameObject[] controls = controlNames.Select(controlName => new GameObject(controlName)).ToArray();
        CaptureScreenShot captureScreenShot = new GameObject("ScreenShot").AddComponent<CaptureScreenShot>();
        for (int i = 0; i < controls.Length; i++)
        {
            Set(captureScreenShot, controlNames[i], controls[i]);
        }
        // Reset does not touch files, so "saved" means an image.png exists in the data folder,
        // whether written in this run or an earlier one.
        string imagePath = Path.Combine(Application.persistentDataPath, "image.png");

        return new Scene(() =>
        {
            // localEulerAngles gives 0..360, so values above 180 are shown as negative: a pitch of
            // 350 prints -10.00.
            float pitch = pitchRotator.transform.localEulerAngles.x;
            return "camera at " + cameraObject.transform.localPosition.ToString("F2") + ", fov " + F2(camera.fieldOfView) +
                   ", yaw " + F2(yawRotator.transform.rotation.eulerAngles.y) + ", pitch " + F2(pitch > 180 ? pitch - 360 : pitch) +
                   "\nicon " + icon.sprite?.name + ", shown: " + string.Join(" ", controls.Where(c => c.activeSelf).Select(c => c.name)) +
                   ", image.png " + (File.Exists(imagePath) ? "saved" : "none");
        });
    }

    private static Scene BuildHq()
    {
        ShowroomInfo showroomInfo = new GameObject("ShowroomInfo").AddComponent<ShowroomInfo>();
        // Public fields, so plain assignment does here what Set does for private ones; they are in
        // place before the first frame's Start calls.
        showroomInfo.is2DFrom3D = true;
        showroomInfo.hqCameraPosition = new Vector3(0.7f, 1.4f, 0);
        showroomInfo.hqCameraFov = 5;

        GameObject cameraParameter = new GameObject("CameraParameter");
        Text readout = Child("Text", cameraParameter).AddComponent<Text>();
        GameObject cameraObject = new GameObject("Camera");
        cameraObject.transform.position = new Vector3(0, 1.25f, 1.5f);
        cameraObject.AddComponent<Camera>();
        ZoomPanCamera zoomPanCamera = cameraObject.AddComponent<ZoomPanCamera>();
        Set(zoomPanCamera, "baseRect", BaseRect());
        Set(zoomPanCamera, "cameraParameter", cameraParameter);
        Set(zoomPanCamera, "textObj", readout.gameObject);
        Set(zoomPanCamera, "isDebug", true);
        // Added after ZoomPanCamera, so in frame one ZoomPanCamera's Start runs before
        // PictureLoader's Start hands it the picture's limits.
        cameraObject.AddComponent<PictureLoader>();

        return new Scene(() => readout.text);
    }

    /// <summary>
    /// The scene loader's part in the HQ view: once the camera has started, it hands on the pan
    /// limits of a 1 m wide, 1.8 m high picture.
    /// </summary>
    private class PictureLoader : MonoBehaviour
    {
        private void Start()
        {
            GetComponent<ZoomPanCamera>().InitializeCameraSetting(0.5f, -0.5f, 1.8f, 0);
        }
    }

    private static Scene BuildVr()
    {
        GameObject centerObject = new GameObject("Center");
        GameObject vrCamera = new GameObject("VRCamera");
        vrCamera.transform.position = new Vector3(0, 1.6f, 0);
        // Head is VRCamera's child, so a roll command turns only the head and leaves unchanged the
        // parent whose position and yaw Describe reports.
        GameObject head = Child("Head", vrCamera);
        head.AddComponent<Camera>();
        CircleVRCamera circleVRCamera = vrCamera.AddComponent<CircleVRCamera>();
        Set(circleVRCamera, "mainCamera", head);
        Set(circleVRCamera, "centerObject", centerObject);

        return new Scene(() => "camera at " + vrCamera.transform.position.ToString("F2") +
                               ", turned " + F2(vrCamera.transform.rotation.eulerAngles.y));
    }
}
