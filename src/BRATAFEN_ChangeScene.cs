/*
 * Loads the named scene when the left mouse button is held with the pointer over this object's
 * collider, or when the configured key is pressed.
 */
using UnityEngine;

public class BRATAFEN_ChangeScene : MonoBehaviour {

    public string KeyboardKEY = "";
    public string SceneName = "";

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
                    Application.LoadLevel(SceneName);
                }
            }
        }
        // An empty key name skips the keyboard check entirely.
        if (!string.IsNullOrEmpty(KeyboardKEY) && Input.GetKeyDown(KeyboardKEY))
        {
            Application.LoadLevel(SceneName);
        }
    }
}
