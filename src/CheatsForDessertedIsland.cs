/*
 * Cheat menu toggled with CapsLock. While it is on, the cheat panels show and keys switch flight,
 * add jelly beans, show the FPS display, end the game, respawn, swap bad and good trip modes, or
 * start and stop a transition. While it is off, the panels are hidden and DisableAllCheats runs
 * every frame, turning flight and the FPS display back off.
 */
using UnityEngine;
using UnityStandardAssets.Effects;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class CheatsForDessertedIsland : MonoBehaviour {

	// Use this for initialization
	GameObject playerobject;
	public Text cheatstextdessertedisland;
	bool cheatsenabled;
	SuperHose thesuperhose;
	gamequests gamequestsobj;
	FPSDisplay fpsdisplayobj;
	Text actualcheatslisting;
	void Start () {
		cheatsenabled = false;
		actualcheatslisting = GameObject.Find("actualcheatslisting").GetComponent<Text>();
		playerobject = GameObject.FindGameObjectWithTag("Player");
		cheatstextdessertedisland = GameObject.Find("cheatstextdessertedisland").GetComponent<Text>();
		// gamequests and FPSDisplay both come from the globalscripts object, and the FPS display
		// is hidden until Backspace is pressed with cheats on.
		gamequestsobj = GameObject.Find("globalscripts").GetComponent<gamequests>();
		fpsdisplayobj = gamequestsobj.GetComponent<FPSDisplay>();
		fpsdisplayobj.enabled = false;
		thesuperhose = FindObjectOfType<SuperHose>();

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.CapsLock)) {
			cheatsenabled = !cheatsenabled;
		}

		if(cheatsenabled) {

			if(Input.GetKeyDown(KeyCode.Tab)) {
			  ActivateFlyMode();
			}

			// Uses GetKey, not GetKeyDown, so a bean is added every frame while backquote is held,
			// e.g. about 60 per second at 60 fps.
			if(Input.GetKey(KeyCode.BackQuote)) {
			  gamequestsobj.JellyBeansCollected += 1;
			}

			if(Input.GetKeyDown(KeyCode.Backspace)) {
			  fpsdisplayobj.enabled = true;
			}

		
            if(Input.GetKeyDown(KeyCode.Alpha7)) {
		  gamequestsobj.GameEnded = true;
		  gamequestsobj.ChangeToEndMusic();
		  // End music starts now, and the final sequence follows 10 seconds later through
		  // CheatEnd.
		  Invoke("CheatEnd", 10);
	        }

            if(Input.GetKeyDown(KeyCode.Alpha5)) {
			CodeNet cn = FindObjectOfType<CodeNet>();
			cn.BeginRespawn();
			}
			
		if(Input.GetKeyDown(KeyCode.Alpha8)) {
		   // Toggles on badtrip: it activates bad trip mode when that flag is false, otherwise it
		   // restores good trip mode.
		   if(!gamequestsobj.badtrip) {
		         gamequestsobj.ActivateBadTripMode();
			}
			else {
			   gamequestsobj.ActivateGoodTripMode();
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Alpha9)) {
		   if(!gamequestsobj.isintransition) {
		      gamequestsobj.TransitionTemp();
	           }
			else {
			 gamequestsobj.TurnOffTransition();
			}
		}
		



			cheatstextdessertedisland.enabled = true;
			actualcheatslisting.enabled = true;
		}
		else
		{
		cheatstextdessertedisland.enabled = false;
		actualcheatslisting.enabled = false;
		DisableAllCheats();
		}
	}

	public void CheatEnd() {
	  gamequestsobj.SetFinalGameSequence();
	}

	public void DisableAllCheats()
	{
		playerobject.GetComponent<FirstPersonController>().flightenabled = false;
		fpsdisplayobj.enabled = false;
		
	}

	public void ActivateFlyMode()
	{
		playerobject.GetComponent<FirstPersonController>().flightenabled = !playerobject.GetComponent<FirstPersonController>().flightenabled;
	}

    public void ActivateSuperHose()
    {
        thesuperhose.superhoseenabled = true;
    }

	  




}
