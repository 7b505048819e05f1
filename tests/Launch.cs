using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new launch would: every static of the game, the plug-ins and the engine
/// back to its first value, then the example's start. The saves live in a temporary file and the
/// leaderboard stand-in runs in-process on a free port.
/// </summary>
static class Launch
{
    static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    public static readonly string leaderboard = "http://localhost:" + FreePort() + "/";
    static readonly (FieldInfo field, object value)[] initial;

    static Launch()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Environment.SetEnvironmentVariable("LEADERBOARD_URL", leaderboard);
        LeaderboardServer.Start(leaderboard);
        initial = new[] { typeof(Player).Assembly, typeof(ZPlayerPrefs).Assembly, typeof(Engine).Assembly }
            .SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();
    }

    public static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>A first launch: no saves.</summary>
    public static string Fresh()
    {
        File.Delete(prefsFile);
        return Again();
    }

    /// <summary>A launch that finds what the earlier ones saved.</summary>
    public static string Again()
    {
        foreach (var (field, value) in initial)
        {
            if (!field.IsInitOnly) field.SetValue(null, value);
            else value?.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(value, null);
        }
        return Host.Capture(Host.Start);
    }

    /// <summary>Runs the commands in order and gives back all they printed.</summary>
    public static string Run(params string[] lines) => string.Concat(lines.Select(Host.Run));

    /// <summary>A saved name, then the garage.</summary>
    public static void ToGarage(string name = "Ann Lee") =>
        Run("type userName " + name, "click GameNameSettings.Save", "click GameMenu.MainMenuVehicle", "frames 1");

    /// <summary>A first launch, a saved name, the garage, then a ride.</summary>
    public static void Riding(string name = "Ann Lee")
    {
        Fresh();
        ToGarage(name);
        Ride();
    }

    /// <summary>From the garage into a ride, answering NO to the rewarded-video prompt when it is asked.</summary>
    public static void Ride()
    {
        Run("click GameMenu.GamePlay", "frames 1");
        if (Time.timeScale == 0f) Run("tap 700 450", "frames 1");
    }

    /// <summary>Moves the bike ahead in steps shorter than a track piece, a frame each, as a ride would.</summary>
    public static void DriveTo(float x, Action eachFrame = null)
    {
        while (X("Player") < x)
        {
            Run("drag Player 1.5 0", "frames 1");
            eachFrame?.Invoke();
        }
    }

    public static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.InputField>().text;

    public static float X(string name) => GameObject.FindGameObjectWithTag(name)?.transform.position.x ?? GameObject.Find(name).transform.position.x;

    public static bool Drawn(string text) => Engine.drawn.Any(d => d.text.Contains(text));
}
