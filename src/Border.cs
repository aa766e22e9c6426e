/*
 * Caches the Image component of each child once at start, in child order, so a light can be looked
 * up by its child index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Border : MonoBehaviour {

	Image[] lights;
	int numberLights;

	// Use this for initialization
	void Start () {
		numberLights = transform.childCount;
		lights = new Image[numberLights];
		for (int i = 0; i < numberLights; i++)
			lights [i] = transform.GetChild (i).GetComponent<Image> ();
	}
}
