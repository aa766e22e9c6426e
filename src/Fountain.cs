/*
 * Plays rain when the fountain is tapped. Each tap makes the dragon blow water, starts the two
 * rain particle systems one after the other and counts the touch against the timeline target. The
 * hint hand is hidden after the first tap.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Fountain : MonoBehaviour {

    public ParticleSystem rain1;
    public ParticleSystem rain2;
    bool canTouch;

	public Timeline timeLine;
	int touchCurrent;

    public Hand2 hand;

	// Use this for initialization
	void Start () {
		canTouch = true;
        hand.EnableGameObject(0);
    }

    void OnMouseDown()
    {
        if (canTouch)
        {
            StartCoroutine(StartRain());
        }
    }

    /// <summary>
    /// Each tap runs its own copy of this coroutine, so the rain from several taps can overlap.
    /// </summary>
    IEnumerator StartRain()
    {
        ManagerDelegate.blowingWater();
        yield return new WaitForSeconds(0.3f);
        rain1.Play();
        touchCurrent++;
        // This tap's count: a quick next tap raises touchCurrent before the check below.
        int touchThis = touchCurrent;
        timeLine.MinusTime(touchCurrent, ConstantShow.NUMBER_TOUCH_FOUNTAIN);
        yield return new WaitForSeconds(0.5f);
        rain2.Play();

        if (touchThis == 1)
        {
            hand.DisableGameobject();
        }
    }
}
