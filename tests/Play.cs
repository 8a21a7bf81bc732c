using UnityEngine;

/// <summary>
/// Starts a scene of the example from a clean engine and taps its buttons by target.
/// </summary>
public static class Play
{
    public static void Scene(string name)
    {
        Start(name, null);
        Host.Step(Host.FrameTime);
    }

    /// <summary>
    /// Starts a scene that the test builds, beside the example's, with what every scene holds.
    /// </summary>
    public static void Build(System.Action build)
    {
        Start("test", () =>
        {
            Scenes.Common();
            build();
        });
    }

    static void Start(string name, System.Action build)
    {
        Host.Reset();
        Host.Echo = false;
        Scenes.Register();
        if (build != null) Host.RegisterScene(name, build);
        Host.Start(name);
    }

    public static void Tap(string target)
    {
        Vector3 p = Scenes.ButtonPosition(target).Value;
        Host.Tap(p.x, p.y);
        Host.Wait(1);
    }

    public static bool Logged(string line)
    {
        return Host.Log.Contains(line);
    }
}
