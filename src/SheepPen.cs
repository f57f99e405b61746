/*
 * Counts sheep brought into this pen and completes quest 0. Each sheep entering the trigger is
 * dropped from the player's hands, frozen and retagged so it cannot be counted twice. Update
 * refreshes the on-screen tally, and once the target is reached it colours the tally green, shows
 * the check mark and marks doors tied to quest 0 as completed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class SheepPen : MonoBehaviour
{

    int collectedsheep;
    gamequests GameQuestsObj;

    ParticleSystem dropoffparts;
    public int sheep_to_be_collected_for_quest;
    public jellybeanexplosion exploder;

    bool sheepquesthasbeencompleted;
    GameObject playerobj;
    // Use this for initialization
    void Start()
    {
        sheepquesthasbeencompleted = false;
        GameQuestsObj = (gamequests)FindObjectOfType(typeof(gamequests));
        GameQuestsObj.sheepcollectiontext.text = collectedsheep + " / " + sheep_to_be_collected_for_quest + " sheep collected" ;
        dropoffparts = GetComponent<ParticleSystem>();
        playerobj = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        GameQuestsObj.sheepcollectiontext.text = collectedsheep + " / " + sheep_to_be_collected_for_quest + " sheep collected";
        // With a target of 3, the third sheep makes 3 == 3 here, and the flag keeps the door pass
        // to a single run.
        if (collectedsheep == sheep_to_be_collected_for_quest  && sheepquesthasbeencompleted == false)
        {
            GameQuestsObj.sheepcollectiontext.color = Color.green;
            GameQuestsObj.check0.CrossFadeAlpha(1.0f, 1.0f, false);
            sheepquesthasbeencompleted = true;
            GameQuestsObj.questcomplete0 = true;
            doorscript [] dscripts = (doorscript []) FindObjectsOfType(typeof(doorscript)); // Find the door scripts
            foreach(doorscript ds in dscripts)
            {
                if(ds.questnumber == 0) // If this is the door linked to the quest that we just completed
                {
                    ds.questiscompleted = true;
    
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "sheep")
        {
            // Releases any carried object before the sheep is frozen.
            if (playerobj.GetComponent<PickupObject>().carriedObject)
            {
                playerobj.GetComponent<PickupObject>().dropObject();
            }
            other.gameObject.GetComponent<FirstPersonController>().enabled = false;
            // The new tag makes later trigger entries by this sheep fail the tag check above.
            other.gameObject.tag = "deadsheep";
            other.gameObject.GetComponent<Pickupable>().enabled = false;
            collectedsheep+= 1;
            // Progress is reported for every sheep except the last, which the completion block in
            // Update handles.
            if (collectedsheep != sheep_to_be_collected_for_quest)
            {
                GameQuestsObj.QuestProgress();
            }
            exploder.GetComponent<jellybeanexplosion>().spawningjellybeans = true;
            dropoffparts.Play();
        }
    }
}
