/*
 * Counts skittles dropped into this trigger and drives the skittle quest. Each arrival plays a
 * sound, a particle burst and the jelly bean spawner, then destroys the skittle, while Update
 * keeps the on-screen count current and completes the quest once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SKITTLEACTIVATOR : MonoBehaviour {

    public jellybeanexplosion exploderforthis;
    ParticleSystem parentparts;
    public AudioClip poopsound;
    public int skittlescollected;
    public int skittles_to_be_collected_for_quest;
    gamequests GameQuestsObj;
    bool skittlesquestdone;

	// Use this for initialization
	void Start () {
        skittlesquestdone = false;
        GameQuestsObj = (gamequests)FindObjectOfType(typeof(gamequests));
        parentparts = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {

        GameQuestsObj.skittlecollectiontext.text = skittlescollected + " / " + skittles_to_be_collected_for_quest + " skittles in pool";
        // Equality is enough because the count only rises by one; with a target of 5, the fifth
        // skittle makes 5 == 5 and the flag stops this block running again.
        if (skittlescollected == skittles_to_be_collected_for_quest && skittlesquestdone == false)
        {
            GameQuestsObj.skittlecollectiontext.color = Color.grey;
            skittlesquestdone = true;
            // Fades the quest's check mark to full opacity over one second.
            GameQuestsObj.check1.CrossFadeAlpha(1.0f, 1.0f, false);
            GameQuestsObj.questcomplete1 = true;
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("skittle"))
        {
            AudioSource.PlayClipAtPoint(poopsound, transform.position, .75f);
            parentparts.enableEmission = true;
            parentparts.Play();
            exploderforthis.spawningjellybeans = true;
            skittlescollected++;
            GameQuestsObj.QuestProgress();
            // Invoked by name, so renaming the method breaks it; an earlier skittle's stop is
            // cancelled, so each skittle's burst lasts its full two seconds.
            CancelInvoke("TURNOFFPUBES");
            Invoke("TURNOFFPUBES", 2.0f);       
            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// Runs two seconds after the latest skittle, ending the burst and turning emission back off.
    /// </summary>
    public void TURNOFFPUBES()
    {
        parentparts.Stop();
        parentparts.enableEmission = false;
    }
}
