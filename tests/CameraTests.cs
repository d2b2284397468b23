/*
 * Checks the HQ showroom camera and the VR orbit camera by building a scene, playing typed
 * commands through Play and comparing scene.Describe() or the VR camera's transform with expected
 * values. The HQ tests change ShowroomInfo between Scene.Build and the first frame, so the changed
 * values are already in place when that frame runs.
 */
using UnityEngine;
using Xunit;

public class HqCameraTests
{
    [Fact]
    public void HqStartIsClampedIntoThePanLimitsAndFovRange()
    {
        Scene scene = Scene.Build("hq");
        // A field of view of 90 is above the 75 the test expects, so the start value is clamped
        // down to 75.
        GameObject.Find("ShowroomInfo").GetComponent<ShowroomInfo>().hqCameraFov = 90;
        Play.Do(scene, "frames 1");
        Assert.Equal("CameraPosition = (0.50, 1.40, 1.50)\nFOV = 75.00", scene.Describe());
    }

    [Fact]
    public void WheelStopsAtThreeInHqAndAtTenOtherwise()
    {
        Scene scene = Play.Start("hq", "scroll 10", "frames 1");
        Assert.EndsWith("FOV = 3.00", scene.Describe());
        scene = Scene.Build("hq");
        // With is2DFrom3D off, the start becomes (0, 1.25, 1.5) at FOV 60, and the wheel floor
        // rises from 3 to 10.
        GameObject.Find("ShowroomInfo").GetComponent<ShowroomInfo>().is2DFrom3D = false;
        Play.Do(scene, "frames 1");
        Assert.Equal("CameraPosition = (0.00, 1.25, 1.50)\nFOV = 60.00", scene.Describe());
        Play.Do(scene, "scroll 10", "frames 1");
        Assert.EndsWith("FOV = 10.00", scene.Describe());
    }

    [Fact]
    public void MiddleDragPansAndResetPanningComesBackToTheHqStart()
    {
        // Dragging from the screen centre to the bottom-left corner is expected to move the camera
        // to (0.42, 1.36).
        Scene scene = Play.Start("hq", "scroll 1", "frames 1", "mouse 960 540 middle", "frames 1", "mouse 0 1080 middle", "frames 1");
        Assert.Equal("CameraPosition = (0.42, 1.36, 1.50)\nFOV = 3.00", scene.Describe());
        Play.Do(scene, "mouse 0 0", "press ResetPanning", "frames 30");
        Assert.Equal("CameraPosition = (0.50, 1.40, 1.50)\nFOV = 5.00", scene.Describe());
    }
}

public class VrOrbitTests
{
    [Fact]
    public void HeadRollPastTheTriggerOrbitsOneWayOrTheOtherAndNearLevelKeepsStill()
    {
        Scene scene = Play.Start("vr", "roll 10", "frames 30");
        Transform vrCamera = GameObject.Find("VRCamera").transform;
        Play.AssertNear(0, 1.6f, -1, vrCamera.position);
        // Sixty frames at a 30° roll turn 15°, and the camera stays on a unit circle: -sin 15° ≈
        // -0.26 and -cos 15° ≈ -0.97.
        Play.Do(scene, "roll 30", "frames 60");
        Play.AssertNear(-0.26f, 1.6f, -0.97f, vrCamera.position);
        Assert.Equal(15, vrCamera.rotation.eulerAngles.y, 2);
        // 120 frames rolled the other way turn 30° back, to 345, that is -15°, which mirrors x.
        Play.Do(scene, "roll -30", "frames 120");
        Play.AssertNear(0.26f, 1.6f, -0.97f, vrCamera.position);
        Assert.Equal(345, vrCamera.rotation.eulerAngles.y, 2);
    }
}
