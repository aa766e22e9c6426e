/*
 * Removed by contact with a Clevis-tagged collider. While touching, the tool plays StartClevis and
 * the Clevis on its parent plays music. Once total contact reaches TIME_TEETH_YELLOW, that Clevis
 * runs ExplosionTeethYellow, the tool returns to Idle and this object deactivates. Leaving early
 * only stops the animation and the music.
 */
using UnityEngine;

public class TeethYellow : MonoBehaviour {
    private float timeStart;
    private float timeCurrent;

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "Clevis") {
            timeStart = Time.time;
            other.gameObject.GetComponent<Animator>().Play("StartClevis");
            other.gameObject.transform.parent.GetComponent<Clevis>().PlayMusic();
        }
    }

    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.tag == "Clevis") {
            // Contact sums across separate touches; for example, 0.6 s and then 0.5 s give 1.1 s,
            // which ends it during the second touch.
            timeCurrent += Time.time - timeStart;
            timeStart = Time.time;
            if (timeCurrent >= ConstantDentist.TIME_TEETH_YELLOW) {
                other.transform.parent.GetComponent<Clevis>().ExplosionTeethYellow();
                other.gameObject.transform.parent.GetComponent<Clevis>().StopMusic();
                other.gameObject.GetComponent<Animator>().Play("Idle");
                gameObject.SetActive(false);
            }
        } 
    }

    void OnTriggerExit2D(Collider2D other) {
        if (other.gameObject.tag == "Clevis") {
            other.gameObject.GetComponent<Animator>().Play("Idle");
            other.gameObject.transform.parent.GetComponent<Clevis>().StopMusic();
        }
    }
}
