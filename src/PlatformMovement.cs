/*
 * Moves the object back and forth in a sine wave along one world axis, around a centre taken once
 * in Start. The mode field picks Z for 0, Y for 1 and X for any other value.
 */
using UnityEngine;

public class PlatformMovement : MonoBehaviour
{
    float y0;
    float z0;
    float x0;
    public bool IsMoving;
    public int mode0_is_Z_1_is_Y_2_is_X;
    public float speedofmovement;
    public float rangeofmovement;
    // Start is called before the first frame update
    void Start()
    {
        // Each centre is position plus half the scale; for example, x 4 with scale 2 gives x0 5,
        // and with range 2 the platform swings between 3 and 7.
        y0 = transform.position.y + transform.localScale.y/2f;
        x0 = transform.position.x + transform.localScale.x/2f;
        z0 = transform.position.z + transform.localScale.z/2f;
    }
    

    // Update is called once per frame
    void Update()
    {
        if (IsMoving)
        {
            Vector3 temp = transform.position;
            if (mode0_is_Z_1_is_Y_2_is_X == 0) {
                // Because it uses Time.time, the offset is absolute rather than summed up frame by
                // frame; one full cycle takes 2π divided by speedofmovement seconds.
                temp.z = z0 + rangeofmovement * (Mathf.Sin(speedofmovement * Time.time));
                transform.position = temp;
            } else if (mode0_is_Z_1_is_Y_2_is_X == 1) {
                temp.y = y0 + rangeofmovement * (Mathf.Sin(speedofmovement * Time.time));
                transform.position = temp;
            } else {
                temp.x = x0 + rangeofmovement * (Mathf.Sin(speedofmovement * Time.time));
                transform.position = temp;
            }

            
        }
    }
}
