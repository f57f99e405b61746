// Stand-in for two community scripts, ExtendedFlycam and FPSDisplay, written from the scripts' calls.
using UnityEngine;

/// <summary>While cheatcamenabled, W/S and A/D move its object.</summary>
public class ExtendedFlycam : MonoBehaviour
{
	public bool cheatcamenabled;
	const float speed = 50;

	void Update()
	{
		if (!cheatcamenabled) return;
		transform.position += Input.WalkDirection(transform) * speed * Time.deltaTime;
	}
}

/// <summary>While enabled, logs the frame rate once a second.</summary>
public class FPSDisplay : MonoBehaviour
{
	float elapsed;
	int frames;

	void Update()
	{
		frames++;
		elapsed += Time.deltaTime;
		if (elapsed < 1) return;
		Debug.Log("FPS " + (int)(frames / elapsed));
		elapsed = 0;
		frames = 0;
	}
}
