// The example host: loads scene 0 and plays the commands read from standard input, one a line.
using System;
using UnityEngine;

var prefs = Environment.GetEnvironmentVariable("TREADMILL_PREFS");
Host.PrefsPath = string.IsNullOrEmpty(prefs) ? "treadmill.prefs" : prefs;
Scenes.Start();
bool prompt = !Console.IsInputRedirected;
while (!Host.Quit)
{
	if (prompt) Console.Write("> ");
	var line = Console.ReadLine();
	if (line == null || !Commands.Run(line)) break;
}
