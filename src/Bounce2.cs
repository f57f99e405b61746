/*
 * Bounce pad that sets redsuperjump. A collider tagged pickupobjectscollider entering while
 * gqo.badtrip is false plays the clip, sets m_Jump and redsuperjump on the parent
 * FirstPersonController, and starts a 0.6-second vertical bob.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Bounce2 : MonoBehaviour {
    public float boostamount;

    public AudioClip bouncesound;
    public float vol;
    private bool BounceAndJiggle;
    Vector3 origscale;
    Vector3 origpos;
    float x0, y0, z0;
    float rangeofmovement = 0.4f;
    float speedofmovement = 80;
    gamequests gqo;

    // Use this for initialization
    void Start () {
		gqo = FindObjectOfType<gamequests>();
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
		   // The height swings 0.4 units above and below y0 from Start, at 80 radians per second
		   // (a period of about 0.08 s). It follows Time.time, not the time of the hit, so each
		   // bounce starts at a different phase.
		   pos.y = y0 + (rangeofmovement * Mathf.Sin(speedofmovement * Time.time));
		   transform.position = pos;
		}
	
	}

	void OnTriggerEnter (Collider col)
	{ if(col.gameObject.tag == "pickupobjectscollider" && !gqo.badtrip) {
			AudioSource.PlayClipAtPoint (bouncesound, transform.position, vol);
			col.gameObject.GetComponentInParent<FirstPersonController>().m_Jump = true;
			col.gameObject.GetComponentInParent<FirstPersonController>().redsuperjump = true;
			BounceAndJiggle = true;
			// Clears BounceAndJiggle after 0.6 seconds, which stops Update from moving the pad.
			Invoke("TurnOffBouncing", 0.6f);
		}
	}

	public void TurnOffBouncing()
	{
		BounceAndJiggle = false;
	}
}
