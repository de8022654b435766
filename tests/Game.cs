using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

// Runs the example as the player does, in a working folder of its own: a command in, the lines up to the next screen out.
class Game : IDisposable
{
	public readonly string Folder;
	readonly Process process;
	// The last screen's twelve targets.
	public string[] Targets;

	public Game (string folder = null)
	{
		Folder = folder ?? Directory.CreateTempSubdirectory ().FullName;
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "example.dll"));
		start.WorkingDirectory = Folder;
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		process = Process.Start (start);
	}

	public string Send (string command)
	{
		process.StandardInput.WriteLine (command);
		List<string> lines = new List<string> ();
		string line;
		while ((line = process.StandardOutput.ReadLine ()) != null) {
			lines.Add (line);
			Targets = line.Split (' ');
			if (Targets.Length == 12)
				break;
		}
		return string.Join ("\n", lines);
	}

	public int Lit { get { return Array.FindIndex (Targets, t => t [0] == 'l'); } }

	public int Intact { get { return Array.IndexOf (Targets, "iiii"); } }

	public static string Centre (int target)
	{
		return (40 + target % 4 * 80) + " " + (200 + target / 4 * 100);
	}

	public string Click (int target)
	{
		return Send ("click " + Centre (target));
	}

	// Past the logo, then the Start button.
	public void StartRound ()
	{
		Send ("wait 3.5");
		Send ("click 250 50");
	}

	public bool Exited ()
	{
		return process.WaitForExit (10000);
	}

	public void Dispose ()
	{
		if (!process.HasExited)
			process.Kill ();
	}
}
