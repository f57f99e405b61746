/*
 * Makes this object a bounce pad. When a collider tagged pickupobjectscollider enters and
 * gamequests.badtrip is false, it plays a sound, sets m_Jump and bluesuperjump on the parent
 * FirstPersonController, and bobs the object for 0.6 seconds until TurnOffBouncing runs.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Bounce1 : MonoBehaviour {

	// Use this for initialization

	public AudioClip bouncesound;
	public float vol;
	public float boostamount;
	private bool BounceAndJiggle;
	private gamequests gameqobj;
	Vector3 origscale;
	Vector3 origpos;
	float x0, y0, z0;
	float rangeofmovement = 0.4f;
	float speedofmovement = 80;
	void Start () {

		gameqobj = FindObjectOfType<gamequests>();
		BounceAndJiggle = false;
		origscale = transform.localScale;
		origpos = transform.position;
		y0 = transform.position.y;
		x0 = transform.position.x + (transform.localScale.x / 2);
		z0 = transform.position.z + (transform.localScale.z / 2);
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
		if(BounceAndJiggle) {
		  Vector3 pos = transform.position;
		  // Bobs around the starting height with an amplitude of 0.4 units at 80 radians per
		  // second, so one cycle lasts about 0.08 seconds.
		  pos.y = y0 + (rangeofmovement * Mathf.Sin(speedofmovement * Time.time));
		  transform.position = pos;
		}
		
		
	
	}

	void OnTriggerEnter (Collider col)
	{ if(col.gameObject.tag == "pickupobjectscollider" && !gameqobj.badtrip) { 
		 AudioSource.PlayClipAtPoint (bouncesound, transform.position, vol);
		 col.gameObject.GetComponentInParent<FirstPersonController>().m_Jump = true;
		 col.gameObject.GetComponentInParent<FirstPersonController>().bluesuperjump = true;
   	     BounceAndJiggle = true;
		// A second entry within 0.6 seconds queues another call, so the earlier call ends the
		// bobbing first.
		Invoke("TurnOffBouncing", 0.6f);
		}
	}

	public void TurnOffBouncing()
	{
		BounceAndJiggle = false;
	}
}
