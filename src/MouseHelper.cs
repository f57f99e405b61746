/*
 * Measures how far the mouse moves on screen during a node drag. StartDrag resets the total,
 * Update adds each frame's movement, and StopDrag freezes the total, which stays on the label
 * until the next drag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseHelper : MonoBehaviour
{
	private float MouseDistance;
	private Vector3 lastPosition;
	private bool trackMouse;
	public Text  dragdistancetext;
	private GameObjectives objectives;
	// Use this for initialization
	void Start ()
	{
		MouseDistance = 0f;
		trackMouse = false;
		lastPosition = Vector3.zero;
		objectives = FindObjectOfType<GameObjectives> ();
	}

	public void StartDrag ()
	{
				MouseDistance = 0f;
				Debug.Log ("node is being dragged");
				trackMouse = true;
				lastPosition = Input.mousePosition;
	}

	public void StopDrag ()
	{
		
		Debug.Log ("not being dragged");

		trackMouse = false;
	}

	// Update is called once per frame
	void Update ()
	{
				if (trackMouse) {
						Vector3 currPos = Input.mousePosition;
		
			
						// This is path length, not net displacement: moving 3 pixels right and
						// then 4 up over two frames adds 7, not 5.
						MouseDistance += (currPos - lastPosition).magnitude;

						lastPosition = currPos;
			
			Debug.Log("mouse dist"+MouseDistance);
				}
				dragdistancetext.text = "Dragged " + MouseDistance + " distance";

	}
}
