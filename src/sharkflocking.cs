/*
 * Moves each shark-tagged object as a flocking boid. Each frame, Update adds four steering vectors
 * to the object's right axis and then moves the object along that axis. Cohesion pulls it toward
 * nearby sharks' average position, Alignment toward their average facing, and Separation away from
 * their average position. wallavoid pushes it back inside a fixed box. All three neighbour passes
 * scan the array filled once in Start, so sharks created after Start are never considered.
 */
using UnityEngine;

public class sharkflocking : MonoBehaviour
{


	GameObject[] sharks;
	bool doingthespin;

	public int sharkspeed;
	int randomspeed;

	float separationdistance = 20f;
	float cohesiondistance = 1f;
	float alignmentdistance = 100f;


	float rotationspeed = 300;



	void Start()
	{

		doingthespin = false;

		// The integer overload of Random.Range excludes its maximum, so a sharkspeed of 300 gives
		// a speed from 5 to 99. It is picked once per shark, so sharks in a flock travel at
		// different speeds.
		randomspeed = Random.Range (sharkspeed - 295, sharkspeed - 200);

		sharks = GameObject.FindGameObjectsWithTag ("Shark");

	}

	public void TurnOffFishSpin()
	{
		doingthespin = false;
	}

	void Update()
	{

		// While the game is paused, steering and movement are both skipped, so no flock drift
		// builds up.
		if (Time.timeScale == 0)
		{

			return;

		}


		// Assigning to right turns the object to face the summed vector, so only the weights
		// matter: separation 3.1, alignment 0.5, cohesion 0.1 and walls 0.09 per axis. Crowding
		// therefore outweighs every other urge.
		transform.right += Cohesion () + Alignment () + Separation () + wallavoid ();



		transform.position += transform.right * Time.deltaTime * randomspeed;
	}



	Vector3 Cohesion ()
	{

		Vector3 heading = new Vector3 (0, 0, 0); 
		Vector3 currentPos = new Vector3 (0, 0, 0); 
		int sharkcount = 0;

		for (int i = 0; i < sharks.Length; i++)
		{

			if (sharks [i] != this.gameObject)
			{

				float distance = Vector3.Distance (transform.position, sharks [i].transform.position);

				// Cohesion only counts sharks within 1 unit, but Separation reacts to any shark
				// within 20. A neighbour close enough to attract is therefore always repelled
				// about 31 times harder.
				if (distance < cohesiondistance)
				{

					sharkcount += 1; 
					currentPos = currentPos + sharks [i].transform.position;

				}
			}
		}

		// With no neighbours in range, the zero vector is returned and cohesion adds no steering.
		if (sharkcount == 0)
		{
			return currentPos;
		}

		currentPos = currentPos / sharkcount;


		heading = (currentPos - transform.position);

		heading.Normalize ();

		heading = heading * 0.1f;

		return heading;

	}

	Vector3 Separation ()
	{
		Vector3 heading = new Vector3 (0, 0, 0); 
		int sharkcount = 0;

		for (int i = 0; i < sharks.Length; i++)
		{
			if (sharks [i] != this.gameObject)
			{
				float distance = Vector3.Distance (transform.position, sharks [i].transform.position);

				if (distance < separationdistance)
				{
					sharkcount += 1;
					heading = heading + sharks [i].transform.position;
				}
			}
		}

		if (sharkcount == 0)
		{
			return heading;
		}

		heading = heading / sharkcount;

		// Points from the neighbours' average position to this fish, away from the neighbours.
		heading = transform.position - heading;

		heading.Normalize ();

		heading = heading * 3.1f;

		return heading;

	}


	Vector3 randomdickbutt ()
	{

		Vector3 tah = new Vector3
			(
				Random.Range (-0.09f, 0.09f), 
				Random.Range (-0.09f, 0.09f),
				Random.Range (-0.09f, 0.09f)
			);


		return tah;

	}


	Vector3 wallavoid ()
	{


		Vector3 tah = new Vector3 (0, 0, 0);


		// Each axis is tested on its own. The box spans y 250 to 600, x -2150 to -550 and z -150
		// to 1000. At x -500, for example, tah.x becomes -0.09 and turns the shark back toward
		// lower x.
		if (transform.position.y > 600)
		{

			tah.y = -0.09f;
		}

		if (transform.position.y < 250)
		{

			tah.y = 0.09f;
		}

		if (transform.position.x > -550)
		{

			tah.x = -0.09f;


		}

		if (transform.position.x < -2150)
		{

			tah.x = 0.09f;


		}

		if (transform.position.z > 1000)
		{

			tah.z = -0.09f;


		}

		if (transform.position.z < -150)
		{

			tah.z = 0.09f;


		}



		return tah; 
	}


	Vector3 Alignment ()
	{
		Vector3 heading = new Vector3 (0, 0, 0); 
		int sharkcount = 0;

		for (int i = 0; i < sharks.Length; i++)
		{
			if (sharks [i] != this.gameObject)
			{
				float distance = Vector3.Distance (sharks [i].transform.position, transform.position);

				if (distance < alignmentdistance)
				{

					sharkcount += 1;

					// This sums the neighbours' facing directions, not their positions, so the
					// result matches the flock's heading.
					heading = heading + sharks [i].transform.right;

				}
			}
		}

		if (sharkcount == 0)
		{
			return heading;
		}

		heading = heading / sharkcount;

		heading.Normalize ();

		heading = heading * 0.5f;

		return heading;

	}



}
