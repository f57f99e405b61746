/*
 * Moves the camera around target. Because Start sets noncenterlook true, it orbits target about
 * world up at rotationspeed degrees per second. When the flag is false, it spins 24°/s and sways
 * up to 30 units on a 10-second period.
 */
using UnityEngine;

public class CinematicCamera : MonoBehaviour {

	// Use this for initialization
	float speed = 0.1f;
	float amplitude = 30;
	Vector3 p0, direction;
	public bool noncenterlook;
	public GameObject target;
	public float rotationspeed;
	void Start () {
		noncenterlook = true;
	 	p0 = transform.position;
		direction = transform.right;
		transform.LookAt(target.transform.position);

		
	}
	
	// Update is called once per frame
	void Update () {
		if(!noncenterlook) {
		transform.Rotate (Vector3.up * Time.deltaTime * 24);
		Vector3 w = transform.TransformDirection( direction );
		transform.position = p0 + amplitude * w * 	 Mathf.Sin(6.28f * speed * Time.time );
		}
		else {
		 transform.RotateAround(target.transform.position,Vector3.up,Time.deltaTime*rotationspeed);
		}

	}
}
