using UnityEngine;

/// <summary>
/// Starts a scene of the example from a clean engine and taps its buttons by target.
/// </summary>
public static class Play
{
    public static void Scene(string name)
    {
        Host.Reset();
        Host.Echo = false;
        Scenes.Register();
        Host.Start(name);
        Host.Step(Host.FrameTime);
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
