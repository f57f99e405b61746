using UnityEngine;

public class Billboard : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Copies the main camera's rotation, so the face stays parallel to the view rather than
		// aimed at the camera.
		transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.forward,
	                 Camera.main.transform.rotation * Vector3.up);
	}
}
