using UnityEngine;

public class SPINCAM : MonoBehaviour {

    public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // speed is in degrees per second around the local Z axis.
        transform.Rotate(Vector3.forward, speed * Time.deltaTime);
	}
}
