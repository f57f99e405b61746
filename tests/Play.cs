using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the stand-in's frame loop as a player would: frames, keys, clicks.</summary>
static class Play
{
	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Step();
	}

	public static void Seconds(float s) => Frames((int)Math.Round(s * 60));

	public static void Key(KeyCode key)
	{
		Engine.Press(key);
		Engine.Step();
		Engine.Release(key);
	}

	/// <summary>Button down for one frame at the screen point, up the next.</summary>
	public static void Click(int button, float x = 960, float y = 540)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.PressMouse(button);
		Engine.Step();
		Engine.ReleaseMouse(button);
		Engine.Step();
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	public static string Text(string name) => Get<Text>(name).text;
	public static float Alpha(string name) => Get<Graphic>(name).canvasRenderer.GetAlpha();

	/// <summary>One-shot sounds of that clip started in the last second.</summary>
	public static int Sounds(string clip) =>
		Engine.Objects.Count(g => g.name == "One shot audio" && g.GetComponent<AudioSource>().clip.name == clip);

	/// <summary>The island with the game started and the intro skipped.</summary>
	public static gamequests Island(bool started = true)
	{
		var quests = Scenes.Island().GetComponent<gamequests>();
		Frames(1);
		if (started)
		{
			Key(KeyCode.Space);
			Key(KeyCode.Return);
			Frames(1);
		}
		return quests;
	}

	/// <summary>Moves an object to another's place, so their boxes overlap on the next frame.</summary>
	public static void MoveInto(string name, string target)
	{
		Find(name).transform.position = Find(target).transform.position;
		Frames(1);
	}
}
