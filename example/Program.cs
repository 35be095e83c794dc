// The start: plays the engine's part. It loads the menu, then takes the player's input a line at a
// time (wait SECONDS, click OBJECT METHOD, key KEY, enter OBJECT TRIGGER, load SCENE); each line but
// wait is followed by one frame.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Engine.Load("Main");
Engine.Frame();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "";
	if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
	{
		Engine.Wait(seconds);
		continue;
	}
	if (command == "click" && words.Length == 3)
	{
		Engine.Click(words[1], words[2]);
	}
	else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
	{
		Engine.Key(key);
	}
	else if (command == "enter" && words.Length == 3)
	{
		Engine.Enter(words[1], words[2]);
	}
	else if (command == "load" && words.Length > 1)
	{
		Engine.Load(line.Trim().Substring(5).Trim());
	}
	else
	{
		Console.WriteLine("Cannot read \"" + line + "\": wait SECONDS, click OBJECT METHOD, key KEY, enter OBJECT TRIGGER or load SCENE.");
		continue;
	}
	Engine.Frame();
}
