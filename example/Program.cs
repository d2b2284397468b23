// Starts one scene of the app on the engine stand-in: dotnet run --project example -- SCENE, where
// SCENE is home, model, hq or vr. It runs the scene's first frame, then one typed command a line
// (README.md lists them), printing what the scene shows after each.
using System;

Scene scene;
try
{
    scene = Scene.Build(args.Length == 1 ? args[0] : "");
}
catch (ArgumentException e)
{
    Console.Error.WriteLine(e.Message);
    return 2;
}
scene.Run("frames 1");
Console.WriteLine(scene.Describe());
for (string line; (line = Console.ReadLine()) != null;)
{
    try
    {
        scene.Run(line);
        Console.WriteLine(scene.Describe());
    }
    catch (ArgumentException e)
    {
        Console.WriteLine("skipped: " + e.Message);
    }
}
return 0;
