using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Boots the game through the host's scenes, as the program does, and records what it logs.
public abstract class Harness : IDisposable
{
    readonly TextWriter original = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected Harness()
    {
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(original);
        foreach (KeyCode k in System.Enum.GetValues(typeof(KeyCode))) Input.SetKey(k, false);
    }

    protected string Log => log.ToString();

    protected void ClearLog() => log.GetStringBuilder().Clear();

    protected static void Boot(params string[] scenes) => World.Start(scenes);

    /// <summary>Bootstrap and Valley open together: the player enters Valley at "default".</summary>
    protected static void BootValley()
    {
        World.Start("Valley");
        Frames(10);
    }

    protected static void Frames(int n) => Program.Frames(n);

    protected static void Seconds(float s) => Frames(Mathf.CeilToInt(s / 0.02f));

    protected static void Hold(params KeyCode[] keys) { foreach (KeyCode k in keys) Input.SetKey(k, true); }

    protected static void Release(params KeyCode[] keys) { foreach (KeyCode k in keys) Input.SetKey(k, false); }

    protected static void Tap(KeyCode key)
    {
        Input.SetKey(key, true);
        Engine.Frame();
        Input.SetKey(key, false);
        Engine.Frame();
    }

    protected static PlayerController Player => GameController.Instance.pc;

    /// <summary>Puts the player at a point, facing a yaw in degrees, with the camera level.</summary>
    protected static void Place(Vector3 position, float yaw = 0)
    {
        Player.transform.position = position;
        Player.transform.rotation = Quaternion.Euler(0, yaw, 0);
        Physics.SyncTransforms();
        Frames(2);
    }

    protected static string State => GameController.Instance.state.CurrentState.GetType().Name;
}
