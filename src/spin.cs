using UnityEngine;

public class spin : MonoBehaviour 
{


	public bool defrotation = true;

	public int rotationspeed = 400;


	public Vector3 indicatorposition;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{


		// True spins about the local forward axis, false about local up, in degrees per second.
		if (defrotation)
		{

			transform.Rotate(Vector3.forward * Time.deltaTime * rotationspeed);

		}


		else
		{
			transform.Rotate(Vector3.up * Time.deltaTime * rotationspeed);

		}
	
	}
}
