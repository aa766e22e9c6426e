/*
 * Disables this object's Animator, which leaves the object as it was last animated.
 */
using UnityEngine;

public class ItemTrigger : MonoBehaviour {
    public void TriggerAnim() {
        GetComponent<Animator>().enabled = false;
    }
}
