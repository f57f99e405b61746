/*
 * Plays one of three sheep clips at the object's position on every frame that the game has
 * started, no intro is playing, and the FirstPersonController on this same object has sheepbaa
 * set. The gamequests reference is found in Awake so it exists before any Update runs.
 */
using UnityEngine;


public class sheep : MonoBehaviour
{


	private GameObject playerobj;
	public float sheepspeed;
	float changedirtime;
	public bool isbeingheld;

	gamequests gamequestsobj;



	//sheep sounds
	public AudioClip sheepsound1;
	public AudioClip sheepsound2;
	public AudioClip sheepsound3;


	void Awake ()
	{

		gamequestsobj = FindObjectOfType (typeof(gamequests)) as gamequests;


	}

	void Start ()
	{
		
		playerobj = GameObject.FindGameObjectWithTag ("Player");



	}

	public void Baa ()
	{

		// This yields 0, 1 or 2 with equal odds, and each value maps to one clip at volume 0.4.
		int randomsheepsounds = Random.Range (0, 3);

		if (randomsheepsounds == 0)
		{
			AudioSource.PlayClipAtPoint (sheepsound1, transform.position, 0.4f);
		}

		if (randomsheepsounds == 1)
		{
			AudioSource.PlayClipAtPoint (sheepsound2, transform.position, 0.4f);
		}

		if (randomsheepsounds == 2)
		{
			AudioSource.PlayClipAtPoint (sheepsound3, transform.position, 0.4f);
		}

	}


	// Update is called once per frame
	void Update ()
	{
				

		// Baa fires on every frame the flag stays set, not once per change of the flag.
		if (gamequestsobj.GameStarted == true && !gamequestsobj.playingintro && GetComponent <UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().sheepbaa == true)
		{

			Baa ();

		}


	}
} 
