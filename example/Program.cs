using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a scene the way Unity would: `SCENE [STEP...]`. The scene runs for 2 s, then each STEP
/// (a KeyCode name pressed for one frame, mouseN@X,Y: button N clicked at that screen point, or
/// OBJECT.Method[:ARG]: that message sent to the scene's object of that name) is followed by 1 s
/// of frames. A step that fits none of these prints the usage line and exits 1. At the end every
/// text on screen is printed.
/// </summary>
public static class Program
{
	const string Usage = "usage: SCENE [STEP...], SCENE being island, river or bratafen; STEP a key name, mouseN@X,Y or OBJECT.Method[:ARG]";

	public static int Main(string[] args)
	{
		if (args.Length == 0 || Scenes.Build(args[0]) == null)
		{
			Console.WriteLine(Usage);
			return 1;
		}
		bool running = Run(120);
		foreach (string step in args.Skip(1))
		{
			if (!running) break;
			Console.WriteLine("> " + step);
			var mouse = Regex.Match(step, @"^mouse([0-2])@(-?\d+(?:\.\d+)?),(-?\d+(?:\.\d+)?)$");
			int dot = step.Split(':')[0].LastIndexOf('.');
			if (mouse.Success)
			{
				int button = int.Parse(mouse.Groups[1].Value);
				Input.mousePosition = new Vector3(float.Parse(mouse.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(mouse.Groups[3].Value, CultureInfo.InvariantCulture), 0);
				Engine.PressMouse(button);
				running = Run(1);
				Engine.ReleaseMouse(button);
			}
			else if (Enum.GetNames<KeyCode>().Contains(step, StringComparer.OrdinalIgnoreCase))
			{
				var key = Enum.Parse<KeyCode>(step, true);
				Engine.Press(key);
				running = Run(1);
				Engine.Release(key);
			}
			else if (dot > 0 && GameObject.Find(step.Substring(0, dot)) is GameObject target)
			{
				// As a scene's button or event does in Unity: OBJECT.Method or OBJECT.Method:ARG.
				string[] call = step.Substring(dot + 1).Split(':', 2);
				object arg = call.Length < 2 ? null : int.TryParse(call[1], out int n) ? n : call[1];
				target.SendMessage(call[0], arg);
			}
			else
			{
				Console.WriteLine(Usage);
				return 1;
			}
			running = running && Run(60);
		}
		Console.WriteLine("On screen:");
		foreach (var t in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null))
			if (t.enabled && t.canvasRenderer.GetAlpha() > 0 && t.text != "")
				Console.WriteLine($"  {t.name}: {t.text}");
		return 0;
	}

	/// <summary>Runs frames; false once the application has quit or left for a scene that is not here.</summary>
	static bool Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Step();
			if (Engine.QuitCalled)
			{
				Console.WriteLine("Application quit");
				return false;
			}
			if (Engine.LoadedLevel != null)
			{
				string level = Engine.LoadedLevel;
				Console.WriteLine("Loading " + level);
				if (Scenes.Build(level) == null) return false;
			}
		}
		return true;
	}
}
