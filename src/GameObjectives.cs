/*
 * Lets the player build a path of nodes on the terrain with the mouse while a countdown runs:
 * right click places a node, left drag moves one, middle click deletes one. The order of
 * listofnodes is the path order, and each frame DrawNodeLines stretches node i's LineRenderer to
 * node i+1. A dragged node is taken out of the list while it moves, its old index is kept, and it
 * is put back on release. MouseHelper is told when each drag starts and stops so it can measure
 * the drag.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameObjectives : MonoBehaviour
{
	private CameraController camcontrol;
	public float GameObjectiveTimeLimit;
	public bool GameStarted;
	public bool GameEnding;
	public GameObject goTerrain;
	public GameObject PlaceableNode;
	public GameObject globalscripts;
	private GameHUD hud;
	/// <summary>
	/// Path order of the placed nodes; a node's LineRenderer draws the segment to the node after
	/// it.
	/// </summary>
	public List<GameObject> listofnodes;

	/// <summary>
	/// Minimum spacing; a new node closer than this to any existing node is refused.
	/// </summary>
	public float distanceBetweenNodes;

	public bool nodeisbeingdragged;
	private GameObject nodeThatIsBeingDragged;
	private GameObject previousnodeThatIsBeingDragged;
	/// <summary>
	/// Index the dragged node had before it was removed, used to put it back.
	/// </summary>
	private int recalledIndex;

	public bool riversWidenAndNarrowEnabled;

	public GameObject LifeObject1;


	public float speedofRiver;

	public GameObject fireworks;
	public bool dragstarted;
	public bool dragstopped;


	private MouseHelper mousehelper;


	// Use this for initialization
	void Start ()
	{
	

		mousehelper = FindObjectOfType<MouseHelper> ();
		// Reset at Start, so any nodes assigned in the inspector are discarded.
		listofnodes = new List<GameObject> ();
		GameStarted = false;
		camcontrol = globalscripts.GetComponent<CameraController> ();
		hud = globalscripts.GetComponent<GameHUD> ();
		riversWidenAndNarrowEnabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Once set by any key press, it is never cleared here.
		if (Input.anyKeyDown) {
			GameStarted = true;
		}

		// Input is handled before the dragged node is moved, so a node picked up this frame
		// follows the mouse in the same frame.
		GameStarting ();
		GameObjectivesRunning ();
		UpdateDraggableNode ();
		DrawNodeLines ();
	}

	void UpdateDraggableNode ()
	{
		if (nodeisbeingdragged) {
			RaycastHit hit;
			
			//sees where the mouse is, 
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			//checks the terrain for where the ray collided
			if (goTerrain.GetComponent<Collider> ().Raycast (ray, out hit, Mathf.Infinity)) {
				// If the ray misses the terrain, the node keeps its last position.
				nodeThatIsBeingDragged.transform.position = hit.point;
			}
		}
	}

	public void gamelost ()
	{
		hud.ChangeVictoryText (false);
		fireworks.GetComponent<PlayFireWorks> ().PlayTheFireworks ();
	}
	
	void DrawNodeLines ()
	{
		if (listofnodes.Count == 0) {
			return;
		}
		// Fewer than two nodes means there is no segment to draw.
		if (listofnodes.Count <= 1) {
			return;
		}

		for (int i = 0; i < listofnodes.Count - 1; i++) {
			LineRenderer linerend = listofnodes [i].GetComponent<LineRenderer> ();


			if (riversWidenAndNarrowEnabled) {
				// Start and end widths mirror each other and always add up to 18; when the sine is
				// 1, the start is 18 wide and the end is 0.
				linerend.SetWidth ((Mathf.Sin (Time.time * 10f) + 1) * 9f, (-Mathf.Sin (Time.time * 10f) + 1) * 9f);
			}


			// Scrolling the texture offset with time animates the flow, and reverseflow picks the
			// direction.
			if (listofnodes [i].GetComponent<PlaceableNodeScript> ().reverseflow) {
				linerend.material.mainTextureOffset = new Vector2 (Time.time, Time.time);
			} else {
				linerend.material.mainTextureOffset = new Vector2 (-Time.time, -Time.time);
			}
			linerend.SetPosition (0, listofnodes [i].transform.position);
			linerend.SetPosition (1, listofnodes [i + 1].transform.position);
		}
	}

	void GameStarting ()
	{
	}

	void GameObjectivesRunning ()
	{
		// The timer only counts down once started. When it reaches zero or below, all node input
		// stops, and a node still being dragged is dropped where it is.
		if (GameStarted&&GameObjectiveTimeLimit>0) {
			// HandleInput runs only while time remains, so once the timer runs out no node can be
			// placed, moved or deleted.
			GameObjectiveTimeLimit-=Time.deltaTime;
			HandleInput ();
		} else if (nodeisbeingdragged) {
			DropNode ();
		}
	}

	void HandleInput ()
	{
		// All four checks run in the same frame, so a left press and release within one frame
		// picks up a node and drops it again.
		if (Input.GetMouseButtonDown (1)) {
			PlaceNode ();
		}
		if (Input.GetMouseButtonDown (0)) {
			DragNode ();
		}

		if (Input.GetMouseButtonUp (0) && nodeisbeingdragged) {
			DropNode ();
		}

		if (Input.GetMouseButtonDown (2)) {
			DeleteNode ();
		}
	}

	void DropNode ()
	{
		nodeisbeingdragged = false;
		nodeThatIsBeingDragged.GetComponent<PlaceableNodeScript> ().draggingparticles.Stop ();
		nodeThatIsBeingDragged.GetComponent<PlaceableNodeScript> ().idleparticles.Play ();
		nodeThatIsBeingDragged.GetComponent<LineRenderer> ().enabled = true;

		// The previous node's segment was hidden when the drag began. Re-inserting at
		// recalledIndex puts the node back in its old place in the path, or at its end where
		// nodes were deleted during the drag.
		if (recalledIndex > listofnodes.Count) {
			// If node 3 was dragged and two deletions leave only 2 nodes, it goes back in at index
			// 2, after the last node.
			recalledIndex = listofnodes.Count;
		}
		if (recalledIndex > 0) {
			// The predecessor's segment was hidden by DragNode and now reconnects to this node.
			listofnodes [recalledIndex - 1].GetComponent<LineRenderer> ().enabled = true;
		}
		listofnodes.Insert (recalledIndex, nodeThatIsBeingDragged);
		dragstopped = true;
		dragstarted = false;
		mousehelper.StopDrag ();
	}

	void DragNode ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;

		// The first node in path order that the ray hits is picked.
		for (int i = 0; i < listofnodes.Count; i++) {
			if (listofnodes [i].GetComponent<Collider> ().Raycast (ray, out hit, Mathf.Infinity)) {
				listofnodes [i].GetComponent<LineRenderer> ().enabled = false;
				if (i != 0) {
					// With its predecessor's line also off, no segment is drawn across the gap
					// while the node is out of the list.
					listofnodes [i - 1].GetComponent<LineRenderer> ().enabled = false;
				}
				listofnodes [i].GetComponent<PlaceableNodeScript> ().draggingparticles.Play ();
				listofnodes [i].GetComponent<PlaceableNodeScript> ().idleparticles.Stop ();

				nodeisbeingdragged = true;
				dragstarted = true;
				dragstopped = false;
				mousehelper.StartDrag ();
				
				nodeThatIsBeingDragged = listofnodes [i];
				recalledIndex = i;
				listofnodes.Remove (listofnodes [i]);
				break;
			}
		}
	}

	void DeleteNode ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;

		for (int i = 0; i < listofnodes.Count; i++) {
			if (listofnodes [i].GetComponent<Collider> ().Raycast (ray, out hit, Mathf.Infinity)) {
				listofnodes [i].GetComponent<LineRenderer> ().enabled = false;
				// When the last node is deleted, its predecessor becomes the last node and has
				// nothing to connect to; otherwise it connects to the node after the deleted one.
				if (i == listofnodes.Count - 1 && i > 0) {
					listofnodes [i - 1].GetComponent<LineRenderer> ().enabled = false;
				}
				listofnodes [i].GetComponent<PlaceableNodeScript> ().deleteparticles.Play ();
				listofnodes [i].GetComponent<PlaceableNodeScript> ().idleparticles.Stop ();
				// The node is hidden and dropped from the list but not destroyed here.
				listofnodes [i].GetComponentInChildren<MeshRenderer> ().enabled = false;
				listofnodes.Remove (listofnodes [i]);
				break;
			}
		}
	}

	public void ClearAllNodes ()
	{
		for (int i = 0; i < listofnodes.Count; i++) {
			// Destroy takes effect at the end of the frame, so the list still holds live
			// references until Clear.
			Destroy (listofnodes [i]);
		}
		//at the end clear node list
		listofnodes.Clear ();
	}

	void PlaceNode ()
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// A node is placed only where the ray hits the terrain and the spacing check passes.
		if (goTerrain.GetComponent<Collider> ().Raycast (ray, out hit, Mathf.Infinity) && CheckIfNoNodeCloseBy (hit.point)) {
			GameObject go1 = (GameObject)Instantiate (PlaceableNode, hit.point, Quaternion.identity);

			go1.GetComponent<PlaceableNodeScript> ().placementparticles.Play ();
			go1.GetComponent<PlaceableNodeScript> ().idleparticles.Play ();

			go1.GetComponent<LineRenderer> ().enabled = true;


			if (listofnodes.Count > 0) {
				// The node that was last until now gets its line enabled so it draws a segment to
				// the new node.
				listofnodes [listofnodes.Count - 1].GetComponent<LineRenderer> ().enabled = true;
			}

			listofnodes.Add (go1);
		}
	}


	bool CheckIfNoNodeCloseBy (Vector3 pos)
	{
		for (int i = 0; i < listofnodes.Count; i++) {
			// The comparison is strict: with spacing 2, a point 1.9 away is refused, and one
			// exactly 2 away is allowed.
			if (Vector3.Distance (pos, listofnodes [i].transform.position) < distanceBetweenNodes) {
				return false;
			}
		}
		return true;
	}
}
