// The start: a new scene with one GameObject per named MonoBehaviour (default loadFirst, the boot
// scene's script), N frames of the game loop (default 60), the log printed as it goes.
// Usage: dotnet run --project example -- [Script ...] [--frames N] [--server]
using System;
using System.Collections.Generic;
using System.IO;
using UnityHost;

var scripts = new List<string>();
int frames = 60;
bool server = false;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--frames") frames = int.Parse(args[++i]);
    else if (args[i] == "--server") server = true;
    else scripts.Add(args[i]);
}
if (scripts.Count == 0) scripts.Add("loadFirst");

System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(loadFirst).TypeHandle);
if (server) Console.WriteLine("game server: " + GameServer.Start());
Engine.ThrowOnError = false;
Engine.Reset(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "game-data"));
foreach (string s in scripts) Engine.Spawn(s, s);
Engine.Step(frames);
