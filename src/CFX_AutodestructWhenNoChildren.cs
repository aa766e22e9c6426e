using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// Checked every frame, so this object goes as soon as its last child is removed.
		if(transform.childCount == 0) Destroy(gameObject);
	}
}
