/*
 * Completes quest 3 the first time an object tagged "thegreenone" enters this trigger. It releases
 * the player's carried object, turns the pickup off, updates the quest text and marks every door
 * whose questnumber is 1 as completed.
 */
using UnityEngine;
using UnityEngine.UI;

public class GreenMintDropZone : MonoBehaviour
{
	private gamequests GameQuestsObj;
	private GameObject playerobj;
	private Text greenmintfuckingtext;
	
	// Use this for initialization
	void Start () {
		playerobj = GameObject.FindGameObjectWithTag ("Player");
		GameQuestsObj = FindObjectOfType<gamequests> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="thegreenone"&&!GameQuestsObj.questcomplete3)
		{
			// The carried object is dropped before its Pickupable is disabled.
			if(playerobj.GetComponent<PickupObject>().carriedObject)
			{
				playerobj.GetComponent<PickupObject>().dropObject();
			}
			// With the new tag, a later entry no longer matches the tag check.
			other.gameObject.tag="deadmint";
			other.gameObject.GetComponent<Pickupable>().enabled=false;
			GameQuestsObj.questcomplete3=true;
			GameQuestsObj.findgreentext.text="1 / 1 green mint found";
			GameQuestsObj.findgreentext.color=Color.green;

			doorscript[] tmpdoors = FindObjectsOfType<doorscript> ();
			foreach (var tmpdoor in tmpdoors) {
				if(tmpdoor.questnumber==1)
				{
					tmpdoor.questiscompleted=true;
				}
			}
		}
	}
}
