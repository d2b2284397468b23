using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives a scene as the example program does: its first frame, then typed commands.
/// </summary>
internal static class Play
{
    public static Scene Start(string sceneName, params string[] commands)
    {
        Scene scene = Scene.Build(sceneName);
        Do(scene, "frames 1");
        Do(scene, commands);
        return scene;
    }

    public static void Do(Scene scene, params string[] commands)
    {
        foreach (string command in commands)
        {
            scene.Run(command);
        }
    }

    public static void AssertNear(float x, float y, float z, Vector3 actual)
    {
        Assert.Equal(x, actual.x, 2);
        Assert.Equal(y, actual.y, 2);
        Assert.Equal(z, actual.z, 2);
    }
}
