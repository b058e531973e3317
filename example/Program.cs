// The start: does the engine's part for the game's scripts. It registers two levels built in code
// from the real scripts with blank placeholder art, loads "menu", and runs frames while it reads
// commands from standard input, one a line. After each it prints what the GUI drew in the last
// frame, and the level when it changes; the engine writes script errors to stderr.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Levels.Register();
		Engine.LoadLevel("menu");
		string level = "", line = "";
		do
		{
			try
			{
				Host.Run(line);
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException)
			{
				Console.WriteLine("? " + e.Message);
			}
			if (Application.loadedLevelName != level) Console.WriteLine("level: " + (level = Application.loadedLevelName));
			foreach (GUIRecord r in Engine.gui)
				if (r.kind != "DrawTexture" && r.text != "") Console.WriteLine("  " + r.kind + ": " + r.text.Replace("\n", " | "));
		} while (!Engine.quit && (line = Console.ReadLine()) != null);
		if (Engine.quit) Console.WriteLine("quit");
	}
}
