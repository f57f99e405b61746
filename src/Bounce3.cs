/*
 * Bounce pad that sets greensuperjump. On a pickupobjectscollider entry, when badtrip is off, it
 * plays the sound, flags a jump plus greensuperjump on the parent FirstPersonController, and bobs
 * the pad until TurnOffBouncing runs 0.6 seconds later.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Bounce3 : MonoBehaviour {
	private gamequests gameqobj;

	// Use this for initialization
	public AudioClip bouncesound;
	public float vol;
	public float boostamount;
	private bool BounceAndJiggle;
	Vector3 origscale;
	Vector3 origpos;
	float x0, y0, z0;
	float rangeofmovement = 0.4f;
	float speedofmovement = 80;

	void Start () {
		gameqobj = FindObjectOfType<gamequests>();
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
		  // Moves only the y coordinate: y0 plus 0.4·sin(80·t), so the pad oscillates within ±0.4
		  // units of its start height, roughly 12 times a second.
		  pos.y = y0 + (rangeofmovement * Mathf.Sin(speedofmovement * Time.time));
		  transform.position = pos;
		}
	
	}

	void OnTriggerEnter (Collider col)
	{ if(col.gameObject.tag == "pickupobjectscollider" && !gameqobj.badtrip) {
			AudioSource.PlayClipAtPoint (bouncesound, transform.position, vol);
			col.gameObject.GetComponentInParent<FirstPersonController>().m_Jump = true;
			col.gameObject.GetComponentInParent<FirstPersonController>().greensuperjump = true;
		    BounceAndJiggle = true;
		    // Each entry schedules its own call, so bobbing ends 0.6 seconds after the earliest
		    // pending call.
		    Invoke("TurnOffBouncing", 0.6f);
		}
	}

	public void TurnOffBouncing()
	{
		BounceAndJiggle = false;
	}
}
