using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Runs the start as a program of its own, with commands piped in and a save folder of the test's.</summary>
public static class Game
{
	public static string NewSave()
	{
		string folder = Path.Combine(Path.GetTempPath(), "tile-walk-test-" + Guid.NewGuid());
		Directory.CreateDirectory(folder);
		return folder;
	}

	/// <summary>A save in which stages 1 to 26 are shown, so the select screen starts any of them.</summary>
	public static string Unlocked()
	{
		string folder = NewSave();
		string flags = string.Join(",", Enumerable.Range(1, 26).Select(n => "\\\"stageFlag" + n + "\\\":1"));
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.json"), "{\"eventSaveData\":\"{" + flags + "}\"}");
		return folder;
	}

	public static string Run(string save, params IEnumerable<string>[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false,
		};
		start.Environment["PERSISTENT_DATA_PATH"] = save;
		using (Process process = Process.Start(start))
		{
			foreach (string line in commands.SelectMany(c => c))
			{
				process.StandardInput.WriteLine(line);
			}
			process.StandardInput.Close();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			Xunit.Assert.DoesNotContain("exception:", output);
			Xunit.Assert.DoesNotContain("warning:", output);
			return output;
		}
	}

	public static string[] Do(params string[] commands)
	{
		return commands;
	}

	public static string[] Do(params string[][] parts)
	{
		return parts.SelectMany(p => p).ToArray();
	}

	/// <summary>From the home screen into stage n, up to the frame on which its count ends.</summary>
	public static string[] StartStage(int n)
	{
		return Do("tap btn1", "tap stage" + n, "wait 119");
	}

	static string Finger(string direction)
	{
		switch (direction)
		{
		case "up": return "0 40";
		case "down": return "0 -40";
		case "left": return "-40 0";
		default: return "40 0";
		}
	}

	/// <summary>Holds the key for n steps of 16 frames, then lets go and lets the last step end.</summary>
	public static string[] Walk(string direction, int tiles)
	{
		return Do("drag " + Finger(direction), "wait " + 16 * tiles, "release", "wait 1");
	}

	/// <summary>One frame of the key held: the hero steps or faces the next tile.</summary>
	public static string[] Push(string direction)
	{
		return Do("drag " + Finger(direction), "wait 1", "release");
	}

	/// <summary>The output's look blocks, each from its "scenes:" line.</summary>
	public static string[] Looks(string output)
	{
		return output.Split("scenes: ").Skip(1).Select(block => "scenes: " + block).ToArray();
	}

	/// <summary>Row y of the tiles that a look shows, by sprite number.</summary>
	public static string Row(string look, int y)
	{
		string[] lines = look.Split('\n');
		int first = Array.FindIndex(lines, l => l.StartsWith("stage "));
		return string.Join(" ", lines[first + 1 + y].Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	public static string Line(string look, string start)
	{
		return look.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(start));
	}
}
