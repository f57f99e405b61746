using UnityEngine;

public class BRATAFEN_GameController : MonoBehaviour {

    public bool b_top, b_bot, b_left, b_right;
    public float speed;

    void Update() {
        Vector3 move = Vector3.zero;
        if (b_top) move += Vector3.forward;
        if (b_bot) move -= Vector3.forward;
        if (b_left) move -= Vector3.right;
        if (b_right) move += Vector3.right;
        transform.position += move * speed * Time.deltaTime;
    }
}
