/*
 * Sets touchingice on the FirstPersonController above a collider tagged pickupobjectscollider
 * while that collider is inside this trigger, and clears it on exit.
 */
using UnityEngine;


public class slipperyplatform : MonoBehaviour 
{

	gamequests gameqobj;

	// Use this for initialization
	void Start () 
	{
	
		gameqobj = FindObjectOfType (typeof (gamequests)) as gamequests;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter (Collider col)
	{

		if(col.gameObject.tag=="pickupobjectscollider")
		{

			// GetComponentInParent checks the collider's own object first and then its parents.
			col.gameObject.GetComponentInParent <UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().touchingice = true;

		}
	

	}

	void OnTriggerExit (Collider col)
	{

		if(col.gameObject.tag=="pickupobjectscollider")
		{

			col.gameObject.GetComponentInParent <UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().touchingice = false;

		}



	}
}
