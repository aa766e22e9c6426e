/*
 * Progress bar driven by a UI Image fill. MinusTime sets fillAmount to timeCurrent / timeMax (3 of
 * 5 gives 0.6) and plays the AudioSource on the call that brings the bar to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timeline2 : MonoBehaviour {
    private Image iTimeline;
    private Animator animTimeline;
    private AudioSource audioComplete;

    void Start() {
        iTimeline = gameObject.GetComponent<Image>();
        audioComplete = gameObject.GetComponent<AudioSource>();
    }

    public void MinusTime(float timeCurrent, float timeMax) {
        // Once the bar is full it ignores updates until ResetTimeLine sets it back to 0, so the
        // sound plays once per fill.
        if (iTimeline.fillAmount == 1f) {
            return;
        }
        iTimeline.fillAmount = timeCurrent / timeMax;
        if(iTimeline.fillAmount == 1f) {
            audioComplete.Play();
        }
    }

    public void ResetTimeLine() {
        iTimeline.fillAmount = 0;
    }
}
