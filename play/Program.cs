using System;
using System.Linq;
using UnityEngine;

// The start: builds the scene named on the command line (level1 when none), then carries out one
// command a line from standard input. At the end of input the preferences are saved.
Host.Load(args.Length > 0 ? args[0] : "level1");
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	int n;
	float x = 0, y = 0;
	bool point = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
	KeyCode[] keys = words.Skip(2).Select(k => Enum.TryParse(k, out KeyCode key) ? key : (KeyCode)(-1)).ToArray();
	if (words[0] == "frames" && words.Length >= 2 && int.TryParse(words[1], out n) && keys.All(Enum.IsDefined)) Host.Frames(n, keys);
	else if (words[0] == "click" && point) Host.Click(x, y);
	else if (words[0] == "touch" && point) Host.Touch(x, y);
	else if (words[0] == "load" && words.Length == 2) Host.Load(words[1]);
	else if (words[0] == "show" && words.Length == 1) Host.Show();
	else Console.WriteLine("not a command: " + line);
}
PlayerPrefs.Save();
