/*
 * Makes the object start falling, with a gravityScale of 0.1, once a Brush-tagged collider has
 * touched it for more than TIME_FALL_LEAVES seconds in total, summed across separate touches.
 */
using UnityEngine;

public class Leave : MonoBehaviour {
    private Rigidbody2D rigLeave;
    private float timeStay;
    private float timeStart;

    void Start() {
        rigLeave = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Resets the reference time on each entry, so gaps between touches are not counted.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Brush") {
            timeStart = Time.time;
        }
    }

    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.tag == "Brush") {
            timeStay += Time.time - timeStart;
            timeStart = Time.time;
            if (timeStay > ConstantDentist.TIME_FALL_LEAVES) {
                rigLeave.gravityScale = 0.1f;
            }
        }
    }

}
