/*
 * Removes its game object after timeDestroy whole seconds, counted from Start.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroy : MonoBehaviour {

    public int timeDestroy;

	// Use this for initialization
	public void Start () {
        StartCoroutine(WaitToDestroy());
	}

    IEnumerator WaitToDestroy(){
        // Seconds are scaled game time.
        yield return new WaitForSeconds(timeDestroy);
        Destroy(gameObject);
    }
	
}
