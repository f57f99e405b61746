/*
 * Debug keys polled each frame. Backquote toggles ExtendedFlycam's cheat camera and the on-screen
 * notice. Backspace toggles river widening. Comma calls gamelost. Space clears nodes. Semicolon
 * flips reverseflow on each listed node.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cheats : MonoBehaviour {
	public Text cheatsText;
	ExtendedFlycam flycam;
	bool CheatsEnabled;
	GameObjectives gameobjectives;
	// Use this for initialization
	void Start () {
	 gameobjectives = FindObjectOfType<GameObjectives>();	
	 flycam = Camera.main.gameObject.GetComponent<ExtendedFlycam>();
	 CheatsEnabled = false; 
	
	
	}
	
	// Update is called once per frame
	void Update () {
	  if( Input.GetKeyDown(KeyCode.BackQuote)) {
	  flycam.cheatcamenabled = !flycam.cheatcamenabled;
	  CheatsEnabled = !CheatsEnabled;
	  }
 
 	 // This key and the ones after it act whether or not CheatsEnabled is set.
 	 if(Input.GetKeyDown(KeyCode.Backspace)) {
  	 gameobjectives.riversWidenAndNarrowEnabled = !gameobjectives.riversWidenAndNarrowEnabled;
 	 }

	  if(Input.GetKeyDown(KeyCode.Period)) {
     
      }

      if(Input.GetKeyDown(KeyCode.Comma)) {
	  gameobjectives.gamelost();
      }

      if(Input.GetKeyDown(KeyCode.Space)) {
	  gameobjectives.ClearAllNodes();
      }

      if(Input.GetKeyDown(KeyCode.Semicolon)) {
	  for(int i = 0;i<gameobjectives.listofnodes.Count;i++) {
		gameobjectives.listofnodes[i].GetComponent<PlaceableNodeScript>().reverseflow = !gameobjectives.listofnodes[i].GetComponent<PlaceableNodeScript>().reverseflow;
	    }
	  }



	  // The label is rewritten every frame, so it matches CheatsEnabled right after each backquote
	  // press.
	  if(CheatsEnabled) {
	   cheatsText.text = "CHEATS ENABLED";
	   }
	   else {
		cheatsText.text = string.Empty;
	   }

  	  
   }
}
