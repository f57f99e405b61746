/*
 * A lollipop trigger that fires once when the player or a pickup collider enters it. It plays a
 * sound, starts the parent particles, sets the exploder spawning jellybeans, adds one to
 * lolscollected and calls QuestProgress. It also turns the second material from black to white,
 * and emission stops 3 seconds later.
 */
using UnityEngine;




public class swirlypop : MonoBehaviour 
{

	public AudioClip lollipopchangesoundPOOP;

	public jellybeanexplosion exploderforthis;
	public ParticleSystem parentparts;

	bool hasbeenactivated;

	gamequests gamequestsobj;




	void Awake ()
	{

		gamequestsobj = FindObjectOfType (typeof(gamequests)) as gamequests;

	}

	// Use this for initialization
	void Start () 
	{
		Color thenewcolor = new Color (0f, 0f, 0f, 1f);

		// Index 1 means the child renderer must carry at least two materials.
		GetComponentInChildren <Renderer>().materials[1].color = thenewcolor;

		hasbeenactivated = false;

	}
	
	// Update is called once per frame
	void Update () 
	{


	}






	void OnTriggerEnter (Collider other)
	{


		if (other.gameObject.CompareTag ("pickupobjectscollider") || other.gameObject.CompareTag ("Player"))
		{
			

			// hasbeenactivated latches, so each lollipop counts toward the quest only once.
			if (hasbeenactivated == false)
			{

				//Lollipop Sounds
				AudioSource.PlayClipAtPoint (lollipopchangesoundPOOP, transform.position, 0.55f);




				parentparts.enableEmission = true;
				parentparts.Play ();

				hasbeenactivated = true;

				exploderforthis.spawningjellybeans = true;

				gamequestsobj.lolscollected +=1;


				gamequestsobj.QuestProgress ();

				Color thenewcolor = new Color (1f, 1f, 1f, 1f);

				GetComponentInChildren <Renderer>().materials[1].color = thenewcolor;


				// Invoke finds the method by this string, so renaming the method below without
				// changing the string leaves emission running.
				Invoke ("TURNOFFTHISSHIT1", 3f);
			}



		}


	}


	void TURNOFFTHISSHIT1()
	{

		parentparts.enableEmission = false;
	}


}
