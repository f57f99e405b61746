/*
 * Turns mouse presses on this object's collider into one of four direction flags on the shared
 * game controller. Each instance sets only the flag its number selects, and any instance clears
 * all four once the left button is released.
 */
using UnityEngine;

public class BRATAFEN_ButtonTrigger : MonoBehaviour {

    public BRATAFEN_GameController gc;
    public int butno = 1;

    RaycastHit hit;
    Ray ray;

    void Start() {

    }

    void Update() {

        if (Input.GetMouseButton(0)) {
            hit = new RaycastHit();
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit)) {
                if (hit.collider.transform.gameObject == gameObject) {
                    // Values 1 to 4 map to top, bottom, left and right, and any other number sets
                    // nothing.
                    switch (butno)
                    {
                        case 1:
                            gc.b_top = true;
                            break;
                        case 2:
                            gc.b_bot = true;
                            break;
                        case 3:
                            gc.b_left = true;
                            break;
                        case 4:
                            gc.b_right = true;
                            break;
                    }
                }
            }
        } else
        {
            gc.b_top = false;
            gc.b_bot = false;
            gc.b_left = false;
            gc.b_right = false;
        }
    }
}
