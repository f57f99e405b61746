using UnityEngine;

/// <summary>
/// Its only effect is restoring normal time speed when the scene starts.
/// </summary>
public class MyInput : MonoBehaviour {
	public GameObject goTerrain;
	// Use this for initialization
	void Start () {
		//this is needed so that if you die you can restart the game
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(1))
		{
		}
	}
	

}
