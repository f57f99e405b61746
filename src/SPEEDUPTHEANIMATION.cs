using UnityEngine;

public class SPEEDUPTHEANIMATION : MonoBehaviour {

    Animation anim;
    gamequests gameqobj;


	// Use this for initialization
	void Start () {
        gameqobj = (gamequests)FindObjectOfType(typeof(gamequests));
        anim = this.GetComponent<Animation>();

        anim["Take 001"].speed = 20;
	}
	
	// Update is called once per frame
	void Update () {
        if (gameqobj.badtrip == true)
        {
            // Speed stays 30 once badtrip is seen, even if it is cleared later.
            anim["Take 001"].speed = 30;
        }
	}
}
