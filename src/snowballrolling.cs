/*
 * Grows a rigidbody snowball while it moves faster than minspeedtogrow, until its x scale reaches
 * maxsize. While it grows within 20 units of the player, it sometimes plays a sound. If it falls
 * below y 156, it is reset to its starting position and scale with all motion cleared.
 */
using UnityEngine;


public class snowballrolling : MonoBehaviour 
{


	public float growthrate;

	public float maxsize;

	public float minspeedtogrow;

	GameObject player;

	public AudioClip snowballsound;
	public AudioSource thissource;

	Vector3 origpos;

	Vector3 origscale;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find ("Player");

		origpos = transform.position;
		origscale = transform.localScale;

	
	}
	
	// Update is called once per frame
	void Update () 
	{




		// The growth is frame-rate independent. A growthrate of 0.5 at 60 fps adds about 0.0083 to
		// each axis per frame.
		float sizechange = growthrate * Time.deltaTime;

		if (gameObject.GetComponent <Rigidbody>().velocity.magnitude>minspeedtogrow)
		{

			// Only the x scale is checked, so the final step can overshoot maxsize by one frame's
			// growth.
			if (transform.localScale.x < maxsize)
			{
				
				transform.localScale += new Vector3 (sizechange, sizechange, sizechange);

				float distancefromplayer = Vector3.Distance (transform.position, player.transform.position);

				if (distancefromplayer < 20)
				{
					playthesnowballsound ();
				}

			}
		}


		if (transform.position.y<156)
		{

			transform.position = origpos;
			transform.localScale = origscale;
			// Both linear and angular velocity are zeroed so the reset ball does not keep rolling
			// from its old motion.
			gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
			gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

		}


	}

	//Snowball Sounds

	void playthesnowballsound()
	{

		// This gives 0 to 9 and only 1 plays the clip, so on average one growing frame in ten
		// makes a sound.
		int random7 = Random.Range (0, 10);

		if (random7 == 1)
		{
			AudioSource.PlayClipAtPoint (snowballsound, transform.position);

		}


	}



}
