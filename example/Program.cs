// The start: a new scene with one GameObject per named MonoBehaviour (default loadFirst, the boot
// scene's script; A+B is one object carrying both), then the player's input in the order given, the log
// printed as it goes. --press and --key act on the next frame, --type on the next text field drawn; --frames N
// runs N frames; 60 frames run at the end unless the last option is --frames. The run ends as Unity quits.
// Usage: dotnet run --project example -- [Script[+Script...] ...] [--press LABEL | --key KEY | --type TEXT | --frames N]... [--server]
using System;
using System.Collections.Generic;
using System.IO;
using UnityHost;

var scripts = new List<string>();
var input = new List<string[]>();
bool server = false;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--server") server = true;
    else if (args[i].StartsWith("--")) input.Add(new[] { args[i], args[++i] });
    else scripts.Add(args[i]);
}
if (scripts.Count == 0) scripts.Add("loadFirst");

System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(loadFirst).TypeHandle);
if (server) Console.WriteLine("game server: " + GameServer.Start());
Engine.ThrowOnError = false;
Engine.Reset(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "game-data"));
foreach (string s in scripts) Engine.Spawn(s, s.Split('+'));
foreach (string[] o in input)
{
    if (o[0] == "--frames") Engine.Step(int.Parse(o[1]));
    else if (o[0] == "--press") Engine.Press(o[1]);
    else if (o[0] == "--key") Engine.PressKey(o[1]);
    else if (o[0] == "--type") Engine.Type(o[1]);
    else throw new ArgumentException("unknown option " + o[0]);
}
if (input.Count == 0 || input[^1][0] != "--frames") Engine.Step(60);
Engine.Quit();
