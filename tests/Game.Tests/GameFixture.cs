using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game once for the whole test run, the way the Player does: the engine stand-in's paths
/// point into a temporary folder, Resources/CodeConfig points APK_CONFIG_URL at an UpdateServer on a
/// free port of 127.0.0.1, and a GameObject with LogicalInitialize runs through the frame loop. The
/// first attempt finds the server down, the second a bad MD5, the third boots; what each showed is kept.
/// </summary>
public sealed class GameFixture : IDisposable
{
    public readonly string Root, ServerRoot, RepoRoot;
    public readonly int Port;
    public UpdateServer.Server Server;
    public string BoxAfterServerDown, BoxAfterBadMd5;
    public int FramesToBoot;

    public GameFixture()
    {
        RepoRoot = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(RepoRoot, "Game.csproj"))) RepoRoot = Path.GetDirectoryName(RepoRoot);
        Root = Path.Combine(Path.GetTempPath(), "gametests-" + Guid.NewGuid().ToString("N"));
        ServerRoot = Path.Combine(Root, "server");
        Port = FreePort();

        string resources = Path.Combine(Root, "Resources");
        CopyFolder(Path.Combine(RepoRoot, "Resources"), resources);
        string config = Path.Combine(resources, "CodeConfig.txt");
        File.WriteAllText(config, File.ReadAllText(config).Replace("APK_CONFIG_URL=127.0.0.1:18080", "APK_CONFIG_URL=127.0.0.1:" + Port));
        Directory.CreateDirectory(Path.Combine(ServerRoot, "LuaE"));
        File.WriteAllText(Path.Combine(ServerRoot, "LuaE", "GameEntry.lua"),
            "__BootCount = (__BootCount or 0) + 1\n");

        EngineHost.Reset();
        EngineHost.printLog = false;
        EngineHost.dataPath = Dir("Data");
        EngineHost.persistentDataPath = Dir("Persistent");
        EngineHost.streamingAssetsPath = Dir("StreamingAssets");
        EngineHost.temporaryCachePath = Dir("Temp");
        EngineHost.resourcesPath = resources;

        // Server down: the retry/quit box.
        new GameObject("LogicalInitialize").AddComponent<LogicalInitialize>();
        RunUntil(() => UI.SimpleMesBox.Current != null, 600);
        BoxAfterServerDown = UI.SimpleMesBox.Current?.TipsText;

        // A package whose MD5 does not match: retried, then the box again.
        Server = new UpdateServer.Server(ServerRoot, Port);
        string package = Path.Combine(ServerRoot, "LuaE.bytes.md5");
        byte[] good = File.ReadAllBytes(package);
        byte[] bad = (byte[])good.Clone();
        bad[bad.Length - 1] ^= 0xFF;
        File.WriteAllBytes(package, bad);
        UI.SimpleMesBox.Current.ClickOk();
        RunUntil(() => UI.SimpleMesBox.Current != null, 1200);
        BoxAfterBadMd5 = UI.SimpleMesBox.Current?.TipsText;

        // The right package: Retry boots the Lua entry.
        File.WriteAllBytes(package, good);
        UI.SimpleMesBox.Current?.ClickOk();
        FramesToBoot = RunUntil(() => LuaGlobal<int>("__BootCount") > 0, 600);
    }

    /// <summary>A Lua global read through LuaManager, as the game's C# reads them.</summary>
    public static T LuaGlobal<T>(string name)
    {
        LuaManager.Instance.Global.Get(name, out T value);
        return value;
    }

    string Dir(string name)
    {
        string d = Path.Combine(Root, name);
        Directory.CreateDirectory(d);
        return d;
    }

    /// <summary>Runs frames of 20 ms until the condition holds or maxFrames pass; returns the frames run.</summary>
    public static int RunUntil(Func<bool> done, int maxFrames)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (done()) return i;
            EngineHost.Frame(0.02f);
            System.Threading.Thread.Sleep(5);
        }
        return done() ? maxFrames : -1;
    }

    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, f));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(f, target, true);
        }
    }

    public void Dispose()
    {
        Server?.Dispose();
        try { Directory.Delete(Root, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }
