/*
 * Starts falling with a gravityScale of 0.1 on the countToFall-th entry of a Comb-tagged collider,
 * and calls that Comb's MinusTrashFalling; for example, a countToFall of 3 needs three separate
 * passes.
 */
using UnityEngine;

public class Trash : MonoBehaviour {
    private Rigidbody2D rigTrash;
    public int countToFall;
    private int count;

    void Start () {
        rigTrash = GetComponent<Rigidbody2D>();
    }

    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Comb") {
            count++;
            // Uses equality, so entries past the count change nothing further.
            if (count == countToFall) {
                rigTrash.gravityScale = 0.1f;
                coll.gameObject.GetComponent<Comb>().MinusTrashFalling();
            }
        }
    }
    

}
