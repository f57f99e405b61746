using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a scene the way Unity would: `SCENE [STEP...]`. The scene runs for 2 s, then each STEP
/// (a KeyCode name pressed for one frame, or mouseN@X,Y: button N clicked at that screen point)
/// is followed by 1 s of frames. At the end every text on screen is printed.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0 || Scenes.Build(args[0]) == null)
		{
			Console.WriteLine("usage: SCENE [STEP...], SCENE being island, river or bratafen; STEP a key name or mouseN@X,Y");
			return 1;
		}
		bool running = Run(120);
		foreach (string step in args.Skip(1))
		{
			if (!running) break;
			Console.WriteLine("> " + step);
			if (step.StartsWith("mouse"))
			{
				string[] parts = step.Substring(5).Split('@', ',');
				int button = int.Parse(parts[0]);
				Input.mousePosition = new Vector3(float.Parse(parts[1]), float.Parse(parts[2]), 0);
				Engine.PressMouse(button);
				running = Run(1);
				Engine.ReleaseMouse(button);
			}
			else
			{
				var key = Enum.Parse<KeyCode>(step, true);
				Engine.Press(key);
				running = Run(1);
				Engine.Release(key);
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
