/*
 * Lets the player click to grab a Pickupable object at the centre of the view, hold it in front of
 * the camera, and release it with a later click. Update branches on the carrying flag. When free,
 * it shows a carry hint if a Pickupable other than a dead sheep is near, then calls pickup. When
 * carrying, it moves the held object via carry and checks for a drop. pickup and dropObject set
 * and clear carrying and carriedObject, fade the hint texts and toggle the held object's
 * transparency; sheep also get sounds, a message and a throw on release.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickupObject : MonoBehaviour
{
    private GameObject mainCamera;
    private bool carrying;
    public GameObject carriedObject;
    private bool carryingsheep;
    public float carrydistance;
    public Material transmaterial;
    public Material opaquematerial;

    public Text carrytext;
    public Text droptext;
    private Text yougotasheeptext;
    public float distancetodisplaytext;
    public float sheepthrowforce;

    public AudioClip blocksound;

    void Start()
    {
        // The camera is found by tag and the three texts by object name; each of those objects
        // must exist in the scene, or GetComponent is called on null and throws. The public text
        // fields are overwritten here.
        mainCamera = GameObject.FindWithTag("MainCamera");
        carrytext = GameObject.Find("carrytext").GetComponent<Text>();
        droptext = GameObject.Find("droptext").GetComponent<Text>();
        yougotasheeptext = GameObject.Find("yougotasheeptext").GetComponent<Text>();

        // A zero duration hides both hints at once.
        carrytext.CrossFadeAlpha(0f, 0f, true);
        droptext.CrossFadeAlpha(0f, 0f, true);

    }

    void Update()
    {
        
        if (carrying)
        {
            // Unity treats a destroyed object as false, so if the held object vanishes, carrying
            // stays true and only the drop check runs.
            if (carriedObject)
                 carry(carriedObject);
            checkDrop();
        }

        else { //IN THE INSTANCE THAT WERE NOT CARRYING
            Pickupable[] allPickups = FindObjectsOfType<Pickupable>();
            // The loop stops at the first Pickupable in range and shows the hint. Each one before
            // it that is out of range or a dead sheep hides the hint, so it ends visible only if
            // some pickup qualifies. With no Pickupables at all, the text is left as it was.
            foreach (Pickupable p in allPickups) {
                if (Vector3.Distance(p.transform.position, this.transform.position) < distancetodisplaytext && p.gameObject.tag != "deadsheep" ) {
                    carrytext.CrossFadeAlpha(1f, 0f, false);
                    break;
                }
                else {
                    carrytext.CrossFadeAlpha(0f, 0f, false);
                }
            }
                // Runs on every frame without a carry and returns at once unless the mouse was
                // pressed this frame.
                pickup();
            
        }
    }

    void checkDrop () {   
        // GetMouseButtonDown is true only in the frame of the press, and pickup sets carrying
        // after this check was skipped, so the pickup click cannot also drop.
        if (Input.GetMouseButtonDown(0))
            dropObject();
       }

    public void dropObject() {
        // Cleared first, so Update returns to pickup mode even when carriedObject is already gone.
        carrying = false;
        if (carriedObject)
        {   
            carriedObject.gameObject.GetComponent<Rigidbody>().useGravity = true;

            if (carriedObject.tag == "sheep") {
                Color c = carriedObject.GetComponentInChildren<ParticleSystemRenderer>().material.GetColor("_TintColor");
                c.a = 1f;
                carriedObject.GetComponentInChildren<ParticleSystemRenderer>().material.SetColor("_TintColor", c);
                Material[] mats = carriedObject.GetComponentInChildren<Renderer>().materials;
                // Puts the opaque material into the first six slots, undoing the swap made in
                // pickup; the renderer needs at least six material slots, or indexing throws.
                for (int i=0; i<6; i++)
                {
                    mats[i] = opaquematerial;
                }
                carriedObject.GetComponentInChildren<Renderer>().materials = mats;
            } else if (carriedObject.tag == "holdable") {
                Color c = carriedObject.GetComponent<Renderer>().material.color;
                c.a = 1f;
                carriedObject.GetComponent<Renderer>().material.color = c;
            }    else {

            }
            
        }

        // Only sheep are thrown, with an impulse of sheepthrowforce along this object's forward,
        // applied after gravity is back on.
        if (carriedObject && carriedObject.gameObject.CompareTag("sheep")) {
            carriedObject.gameObject.GetComponent<Rigidbody>().AddForce(this.transform.forward * sheepthrowforce, ForceMode.Impulse);
        }

        droptext.CrossFadeAlpha(0f, 0.3f, false);
        carriedObject = null;
    }

    void pickup()
    {

        if (Input.GetMouseButtonDown(0))
        {

        // The ray goes through the screen centre; for example, 1920x1080 gives pixel (960, 540).
        int x = Screen.width / 2;
        int y = Screen.height / 2;

        Ray ray = mainCamera.GetComponent<Camera>().ScreenPointToRay(new Vector3(x, y));
        RaycastHit hit;
      
            if (Physics.Raycast(ray, out hit))
            {
                Pickupable p = hit.collider.GetComponent<Pickupable>();
                if (p != null)
                {
                    if ((p.gameObject.tag != "deadsheep")) {
                    carrying = true;

                        if (p.gameObject.tag == "sheep") {
                            p.gameObject.GetComponent<sheep>().isbeingheld = true;

                            // The integer overload excludes the upper bound, so 0, 1 or 2 picks
                            // one of three sheep sounds.
                            var randomSheepSound = Random.Range(0, 3);
                            switch (randomSheepSound) {
                                case 0:
                                AudioSource.PlayClipAtPoint(p.gameObject.GetComponent<sheep>().sheepsound1, this.transform.position, 1f);
                                break;
                                case 1:
                                AudioSource.PlayClipAtPoint(p.gameObject.GetComponent<sheep>().sheepsound2, this.transform.position, 1f);
                                    break;
                                default:
                                AudioSource.PlayClipAtPoint(p.gameObject.GetComponent<sheep>().sheepsound3, this.transform.position, 1f);
                                    break;
                            }
                        }
                    carriedObject = p.gameObject;
                    if (carriedObject.tag == "sheep") {
                        Color c = carriedObject.GetComponentInChildren<ParticleSystemRenderer>().material.GetColor("_TintColor");
                        // An alpha of 0.1 makes the held sheep mostly see-through; dropObject sets
                        // it back to 1.
                        c.a = 0.1f;
                        carriedObject.GetComponentInChildren<ParticleSystemRenderer>().material.SetColor("_TintColor", c);
                        Material[] mats = carriedObject.GetComponentInChildren<Renderer>().materials;
                        for (int i=0; i<6; i++)
                        {
                            mats[i] = transmaterial;
                        }
                        carriedObject.GetComponentInChildren<Renderer>().materials = mats;

                        yougotasheeptext.text = "You got a sheep! Bring it to the corral!";
                        yougotasheeptext.CrossFadeAlpha(1f, 0.5f, false);
                        // Invoke finds the method by name, so FadeYouGotASheepText must keep that
                        // name; the message fades out after four seconds.
                        Invoke("FadeYouGotASheepText", 4f);
                    } else if (carriedObject.tag == "holdable") {
                        Color c = carriedObject.GetComponent<Renderer>().material.color;
                        c.a = 0.1f;
                        carriedObject.GetComponent<Renderer>().material.color = c;
                        
                        AudioSource.PlayClipAtPoint(blocksound, this.transform.position);
                    } else if (carriedObject.tag == "thegreenone") {
                        yougotasheeptext.text = "You got the green mint! Bring it to the SPEARMIST!";
                        yougotasheeptext.CrossFadeAlpha(1f, 0.5f, false);
                        Invoke("FadeYouGotASheepText", 4f);
                    }

                    // Swaps the hints, fading drop text in and carry text out, each over 0.3
                    // seconds.
                    droptext.CrossFadeAlpha(1f, 0.3f, false);
                    carrytext.CrossFadeAlpha(0f, 0.3f, false);
                }
            }
        }
        }

    }

    void carry(GameObject o) {  
            o.GetComponent<Rigidbody>().useGravity = false;
            // Lerp clamps t to 1 whenever deltaTime is 0.01 or more; at 60 fps, t is about 1.67,
            // so the object snaps to carrydistance in front of the camera each frame.
            o.transform.position = Vector3.Lerp(o.transform.position, mainCamera.transform.position + mainCamera.transform.forward * carrydistance, Time.deltaTime * 100f);
            // Resetting rotation every frame keeps the held object at identity rotation, whatever
            // collisions do to it.
            o.transform.rotation = Quaternion.identity;
    }

    public void FadeYouGotASheepText() {
        yougotasheeptext.CrossFadeAlpha(0f, 0.5f, false);
    }

}
