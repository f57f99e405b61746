/*
 * Drives a short camera effect. SpinForJellyBean enables sun shafts and bloom and schedules Stop
 * 0.6 seconds later. While the effect is on, Update swings the sun shaft blur radius between about
 * 2 and 6 and the bloom intensity up and down from its starting value. While it is off, Update
 * holds both at their base values. Start needs Vortex, SunShafts and BloomOptimized on this same
 * object.
 */
using UnityEngine;

using UnityStandardAssets.ImageEffects;


public class spinvortex  : MonoBehaviour
{

	Vortex thevortex;
	SunShafts shaftsHAHAshafts; 
	BloomOptimized thebloom; 

	public bool increasingangle;
	public bool increasingangle1;

	public bool spinenabled;
	public bool blooming;
	float startbloomintensity;


	void Start () 
	{
		spinenabled = false;

		thevortex = GetComponent <Vortex> ();
		shaftsHAHAshafts = GetComponent <SunShafts>();

		thebloom = GetComponent <BloomOptimized>(); 
		// The starting intensity is captured before bloom is disabled, and it serves as both the
		// reset value and the lower turning point.
		startbloomintensity = thebloom.intensity;
		blooming = false;

		shaftsHAHAshafts.enabled = false;
		thebloom.enabled = false;
		thevortex.enabled = false;



	}
	
	// Update is called once per frame
	void Update () 
	{


		if (spinenabled == true)
		{

			// This steps by 0.2 per frame. At a turn, the flag flips and the opposite step runs in
			// the same frame: 5.9 goes up to 6.1, flips, and comes back to 5.9. Likewise 2.1 drops
			// to 1.9 and flips upward.
			if (increasingangle == true)
			{
				shaftsHAHAshafts.sunShaftBlurRadius+=0.2f;



			}

			if (shaftsHAHAshafts.sunShaftBlurRadius >6)
			{
				increasingangle = false; 

			}

			if (increasingangle == false)
			{
				shaftsHAHAshafts.sunShaftBlurRadius-=0.2f;



			}

			if (shaftsHAHAshafts.sunShaftBlurRadius <2)
			{
				increasingangle = true;


			}





	

		}

		else
		{
			shaftsHAHAshafts.sunShaftBlurRadius = 2f;
			increasingangle = true;


		}
		if (blooming == true)
		{
			if (increasingangle1 == true)
			{
				
				// Bloom climbs by 0.15 per frame past 1.4, then falls below its Start value and
				// climbs again.
				thebloom.intensity+=0.15f;

			}
			if (thebloom.intensity >1.4f)
			{
				increasingangle1 = false; 
			}

			if (increasingangle1 == false)
			{
				
				thebloom.intensity-=0.15f;

			}
			if (thebloom.intensity < startbloomintensity)
			{
				increasingangle1 = true;
			}
		}
		else
		{
			// Resets bloom intensity to its Start value whenever blooming is off.
			thebloom.intensity = startbloomintensity;
			increasingangle1 = true;


		}
	}




	public void SpinForJellyBean ()
	{

		// This guard keeps repeat calls during the 0.6 seconds from stacking extra Stop
		// invocations.
		if (spinenabled == true)
		{

			return;

		}


		spinenabled = true;


				shaftsHAHAshafts.enabled = true;
						thebloom.enabled = true;

		blooming = true;

		// Invoke looks Stop up by name and waits in scaled time, so a pause delays the shutdown.
		Invoke ("Stop", 0.6f);
	}

	public void Stop ()
	{

		spinenabled = false;
		thevortex.enabled = false;
		thebloom.enabled = false;
		blooming = false;
		shaftsHAHAshafts.enabled = false;
	}
}
