/*
 * Shows the thank-you panel with fireworks, then hides it and ends the current show mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Thanks : MonoBehaviour {

    public GameObject firework;
	Animator animThanks;

	public ShowController showController;

	public void AppearThanks() {
		animThanks = gameObject.GetComponent<Animator> ();
		animThanks.Play ("In");
		StartCoroutine (Firework());
	}

	IEnumerator Firework() {
		yield return new WaitForSeconds (0.5f);
		int numberSpawnFirework = 0;
		// Runs for counts 0 to 5, so six fireworks spawn at a random x between -6 and 6, about 0.3
		// seconds apart.
		while (numberSpawnFirework <= 5) {
			Instantiate (firework, new Vector3 (Random.Range (-6.0f, 6.0f), 1.5f, 0), Quaternion.identity);
			yield return new WaitForSeconds (0.3f);
			numberSpawnFirework++;
		}
		animThanks.Play ("Out");
		yield return new WaitForSeconds (2f);
		showController.DiableModePlay();
	}
}
