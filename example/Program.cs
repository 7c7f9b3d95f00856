// Starts the game in this console and plays it from the lines typed (see README.md).
// --prefs PATH keeps PlayerPrefs, and so the save, in that file (default prefs.json); --seed N fixes Random.
using System;
using System.IO;
using UnityEngine;

string prefs = "prefs.json";
for(int i = 0; i + 1 < args.Length; i += 2)
{
	if(args[i] == "--prefs")
		prefs = args[i + 1];
	else if(args[i] == "--seed")
		UnityEngine.Random.InitState(int.Parse(args[i + 1]));
}
PlayerPrefs.path = Path.GetFullPath(prefs);
Host host = new Host();
string line;
while(!host.Quit && (line = Console.ReadLine()) != null)
	host.Run(line);
