/*
 * Checks the model viewer: wheel zoom, middle-drag panning, left-drag yaw and pitch, the reset,
 * the auto-rotate and fixed-pan buttons, blocking by UI, the icon toggle and the screenshot. The
 * helpers look up the Camera, YawRotator and PitchRotator objects afresh on each call, so they see
 * the scene as each Play step left it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModelViewerTests
{
    private static Transform CameraTransform
    {
        get { return GameObject.Find("Camera").transform; }
    }

    private static float Fov
    {
        get { return GameObject.Find("Camera").GetComponent<Camera>().fieldOfView; }
    }

    private static float Yaw
    {
        get { return GameObject.Find("YawRotator").transform.rotation.eulerAngles.y; }
    }

    private static float Pitch
    {
        get { return GameObject.Find("PitchRotator").transform.localEulerAngles.x; }
    }

    [Fact]
    public void WheelZoomsWithinTenToSeventyFive()
    {
        Scene scene = Play.Start("model", "scroll -1", "frames 2");
        // One notch down widens 60 to 70; a second would pass 75 and stops there, and ten notches
        // up stop at 10.
        Assert.Equal(70, Fov, 3);
        Play.Do(scene, "scroll -1", "frames 1");
        Assert.Equal(75, Fov, 3);
        Play.Do(scene, "scroll 10", "frames 1");
        Assert.Equal(10, Fov, 3);
    }

    [Fact]
    public void MiddleDragPansWithinTheModelsWidthAndHeight()
    {
        Scene scene = Play.Start("model", "mouse 960 540 middle", "frames 1", "mouse 0 0 middle", "frames 1");
        // From the centre to the top-left corner the camera goes to (-0.5, 0.8); the opposite
        // corner gives (0.5, -1), and z stays 1.5 in both.
        Play.AssertNear(-0.5f, 0.8f, 1.5f, CameraTransform.localPosition);
        Play.Do(scene, "mouse 1920 1080 middle", "frames 1");
        Play.AssertNear(0.5f, -1, 1.5f, CameraTransform.localPosition);
    }

    [Fact]
    public void LeftDragTurnsYawFreelyAndPitchFromLevelToStraightDown()
    {
        Scene scene = Play.Start("model", "mouse 960 540 left", "frames 1", "mouse 1060 0 left", "frames 1");
        // 100 px to the right turns yaw 16.67°. Moving to the top row tilts pitch to 270, which is
        // -90, and the bottom row brings it back to level, 0.
        Assert.Equal(16.67, Yaw, 2);
        Assert.Equal(270, Pitch, 2);
        Play.Do(scene, "mouse 1060 1080 left", "frames 1");
        Assert.Equal(0, Pitch, 2);
    }

    [Fact]
    public void ResetPanningEasesBackToTheBasePositionRotationsAndFov()
    {
        Scene scene = Play.Start("model", "scroll 1", "frames 1", "mouse 960 540 middle", "frames 1", "mouse 0 0 middle",
                                 "frames 1", "mouse 0 0", "frames 1", "mouse 960 540 left", "frames 1", "mouse 1060 0 left",
                                 "frames 1", "mouse 1060 0", "press ResetPanning", "frames 1");
        // After one frame the camera is only part of the way back from -0.5, so the reset eases
        // rather than jumps; five more frames reach the base.
        Assert.InRange(CameraTransform.localPosition.x, -0.49f, -0.01f);
        Play.Do(scene, "frames 5");
        Play.AssertNear(0, 0, 1.5f, CameraTransform.localPosition);
        Assert.Equal((60, 0, 0), (Fov, Yaw, Pitch));
    }

    [Fact]
    public void AutoRotationAndFixedPanButtonsMoveOnlyWhileOn()
    {
        Scene scene = Play.Start("model", "press TriggerAutoRotating", "frames 60", "press TriggerAutoRotating", "frames 10");
        // Sixty frames with auto-rotation on, then ten with it off, leave yaw at 350, that is
        // -10°.
        Assert.Equal(350, Yaw, 2);
        Play.Do(scene, "press BeginFixedPanDown", "frames 60", "press EndFixedPanDown", "frames 10");
        // Holding pan-down for 60 frames and then releasing it leaves the camera at y -0.5.
        Play.AssertNear(0, -0.5f, 1.5f, CameraTransform.localPosition);
    }

    [Fact]
    public void PointerOverUIBlocksGestures()
    {
        // With the pointer marked as over UI by the "ui" flag, neither the earlier scroll nor the
        // middle drag changes the FOV or the position.
        Play.Start("model", "scroll 1", "mouse 960 540 middle ui", "frames 1", "mouse 0 0 middle ui", "frames 1");
        Assert.Equal(60, Fov);
        Play.AssertNear(0, 0, 1.5f, CameraTransform.localPosition);
    }

    [Fact]
    public void IconClicksShowTheNextIconWrappingAndNoIconsChangeNothing()
    {
        Scene scene = Play.Start("model", "press Trigger");
        Image icon = GameObject.Find("AutoRotateButton").GetComponent<Image>();
        Assert.Equal("stop", icon.sprite.name);
        Play.Do(scene, "press Trigger");
        Assert.Equal("rotate", icon.sprite.name);

        GameObject noIconsButton = new GameObject("NoIconsButton");
        Image blank = noIconsButton.AddComponent<Image>();
        TriggeredIconImage noIcons = noIconsButton.AddComponent<TriggeredIconImage>();
        // A frame runs between adding the components and calling Trigger, and with no icons set
        // the image's sprite stays null.
        Play.Do(scene, "frames 1");
        noIcons.Trigger();
        Assert.Null(blank.sprite);
    }

    [Fact]
    public void ScreenshotHidesTheControlsSavesImagePngAndShowsThemAgain()
    {
        string[] controls = { "lightSetting", "backButton", "clockwiseButton", "setButton", "counterClockwiseButton", "ssButton" };
        Scene scene = Play.Start("model", "press CaptureSS");
        Assert.All(controls, name => Assert.Null(GameObject.Find(name)));
        Play.Do(scene, "frames 1");
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "image.png")));
        Assert.All(controls, name => Assert.NotNull(GameObject.Find(name)));
    }
}
