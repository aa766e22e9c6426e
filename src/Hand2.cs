/*
 * Animates a hint hand that slides from a start point to an end point in a loop; the mode index
 * picks which pair of points is used. The hand hides just before it arrives, then jumps back to
 * the start and shows again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hand2 : MonoBehaviour {
    public Transform[] tranStart;
    public Transform[] tranEnd;
    Transform tranHand;
    SpriteRenderer spriteHand;
    /// <summary>
    /// Speed in units per second toward the end point.
    /// </summary>
    public float speed;
    int modePlay;

    // Use this for initialization
    void Start () {
        tranHand = gameObject.transform;
        spriteHand = gameObject.GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
        
        float distance = Vector3.Distance(tranHand.position, tranEnd[modePlay].position);
        if (distance < 0.15f && distance > 0.12f)
        {
            spriteHand.enabled = false;
        }
        else if (distance < 0.05f)
        {
            tranHand.position = tranStart[modePlay].position;
            spriteHand.enabled = true;
        }

        tranHand.position = Vector3.MoveTowards(tranHand.position, tranEnd[modePlay].position, speed * Time.deltaTime);
    }

    public void EnableGameObject(int _modePlay)
    {
        gameObject.SetActive(true);
        modePlay = _modePlay;

        // EnableGameObject can run before Start, called from another script's Start, so the
        // transform is fetched here if it is not yet set.
        if (tranHand == null)
            tranHand = gameObject.GetComponent<Transform>();
        tranHand.position = tranStart[modePlay].position;

        if (tranStart[modePlay].position.x < tranEnd[modePlay].position.x)
        {
            // A negative x scale flips the sprite when the hand moves to the right.
            tranHand.localScale = new Vector3(-3, 3);
        }
        else
        {
            tranHand.localScale = new Vector3(3, 3);
        }

    }

    public void DisableGameobject()
    {
        gameObject.SetActive(false);
    }
}
