// Starts the game at the splash, or at the scene named as the argument, and reads one command a line until input ends.
using System;

var host = new Host(args.Length > 0 ? args[0] : "Splash");
Console.Write(host.Screen());
for (string line = Console.ReadLine(); line != null; line = Console.ReadLine()) Console.Write(host.Run(line));
