using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new player: a fresh PlayerPrefs file, no network unless it asks for the web host stand-in, a
/// seeded Random, and the example's launch. Console output is kept for the test to read.
/// </summary>
public abstract class Game : IDisposable
{
    static string webHost;
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Console.SetOut(output);
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        Network(false);
        Relaunch();
    }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>A new launch of the app: static state is gone, PlayerPrefs stay.</summary>
    protected static void Relaunch()
    {
        Globals.sscManager = null;
        UnityEngine.Random.InitState(7);
        Host.Launch();
    }

    /// <summary>On: http_proxy points at the web host stand-in. Off: at a closed loopback port.</summary>
    protected static void Network(bool on)
    {
        if (on && webHost == null)
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "webhost.py"))) root = Path.GetDirectoryName(root);
            Process host = Process.Start(new ProcessStartInfo("python3", "stubs/webhost.py 0") { WorkingDirectory = root, RedirectStandardOutput = true });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => host.Kill(true);
            webHost = "http://127.0.0.1:" + host.StandardOutput.ReadLine();
        }
        Environment.SetEnvironmentVariable("http_proxy", on ? webHost : "http://127.0.0.1:9");
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
    }

    protected static string Text(string name)
    {
        Text text = Host.Active<Text>(name);
        return text == null ? null : text.text;
    }

    protected static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }
}
