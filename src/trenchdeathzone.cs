using UnityEngine;


public class trenchdeathzone : MonoBehaviour 
{


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter(Collider other)
	{


		if (other.gameObject.CompareTag ("Player"))
		{
			// Needs a CodeNet component on the object tagged Player.
			other.gameObject.GetComponent <CodeNet>().BeginRespawn ();

		}

	}
}
