// The start: does the host's part and no more. It sets the engine stand-in's paths from its
// arguments, creates the scene's entry object with LogicalInitialize, and runs the frame loop
// until Application.Quit() or the frame limit.
using System;
using System.IO;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        string data = "PlayerData", resources = null;
        int frames = 0;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--data": data = args[i + 1]; break;
                case "--resources": resources = args[i + 1]; break;
                case "--frames": frames = int.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        data = Path.GetFullPath(data);
        EngineHost.dataPath = Path.Combine(data, "Data");
        EngineHost.persistentDataPath = Path.Combine(data, "Persistent");
        EngineHost.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); // shipped with the program
        EngineHost.temporaryCachePath = Path.Combine(data, "Temp");
        EngineHost.resourcesPath = Path.GetFullPath(resources ?? Path.Combine(AppContext.BaseDirectory, "Resources"));
        foreach (string dir in new[] { EngineHost.dataPath, EngineHost.persistentDataPath, EngineHost.temporaryCachePath })
            Directory.CreateDirectory(dir);

        new GameObject("LogicalInitialize").AddComponent<LogicalInitialize>();
        int ran = EngineHost.Run(frames);
        Console.WriteLine("Player stopped after " + ran + " frames" + (EngineHost.quitRequested ? " (Application.Quit)" : ""));
        return 0;
    }
}
