/*
 * While conditionsatisfied is true, a left click casts a ray from the screen centre through the
 * main camera and looks for an Interactable on the collider it hits. gameend passes the request on
 * to gamequests to start the final sequence.
 */
using UnityEngine;




public class triggersystem : MonoBehaviour
{

	private GameObject mainCamera;
	private bool carrying;

	public GameObject carriedObject;
	private bool carryingsheep;

	public float carrydistance;

	public bool conditionsatisfied;

	gamequests gamequestobj;






	void Start ()
	{

		// An object named globalscripts holding gamequests must exist when Start runs.
		gamequestobj = GameObject.Find("globalscripts").GetComponent <gamequests> ();

	
		mainCamera = GameObject.FindWithTag ("MainCamera");


		conditionsatisfied = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		

		if (conditionsatisfied == true)
		{

			pickup ();
		}

	}




	void pickup ()
	{

		if (Input.GetMouseButtonDown (0))
		{
			
			// Integer division picks the centre pixel; a 1920 by 1080 screen gives 960, 540.
			int x = Screen.width / 2;
			int y = Screen.height / 2;



			Ray ray = mainCamera.GetComponent<Camera>().ScreenPointToRay (new Vector3 (x, y));
			RaycastHit hit;



			// With no distance or layer mask given, the ray reaches any collider at any range.
			if (Physics.Raycast (ray, out hit))
			{



				Interactable interactable = hit.collider.GetComponent <Interactable>();


				if (interactable != null)
				{

				}



			}
		}

	}

	public void gameend ()
	{
		gamequestobj.SetFinalGameSequence ();
	}


}
