using UnityEngine;

/// <summary>
/// Marker component; SheepPen disables it on a sheep once delivered.
/// </summary>
public class Pickupable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
