using UnityEngine;

public class MenuStuff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Application.Quit is ignored when running inside the Unity Editor.
	/// </summary>
	public void QuitGame()
	{
		Application.Quit();
	}
}
