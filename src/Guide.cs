/*
 * Hides the child at the given sibling index; for example, 0 hides the first child.
 */
using UnityEngine;

public class Guide : MonoBehaviour {
    public void TurnOffGuild(int guide) {
        gameObject.transform.GetChild(guide).gameObject.SetActive(false);
    }
}
