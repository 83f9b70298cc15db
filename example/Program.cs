// Starts BBQ Dad on the engine's stand-in and plays it from typed commands, one a line (see Host.Run).
using System;
using UnityEngine;

RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
if (args.Length == 2 && args[0] == "--platform")
    platform = Enum.Parse<RuntimePlatform>(args[1]);
var host = new Host(platform);
while (true)
{
    if (!Console.IsInputRedirected)
        Console.Write("> ");
    string line = Console.ReadLine();
    if (line == null)
        break;
    if (Console.IsInputRedirected)
        Console.WriteLine("> " + line);
    host.Run(line);
}
