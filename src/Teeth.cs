/*
 * Whitens one tooth by timing how long a collider tagged Brush stays on it. After 1.5 s of contact
 * it shows teeths[0]. After 3 s it shows teeths[1], reports to the Brush on the collider's parent,
 * and disables the first Collider2D on this object or its children so the tooth is not counted
 * again.
 */
using UnityEngine;

public class Teeth : MonoBehaviour
{
    private float timeStart;
    private float timeCurrent;
    public Sprite[] teeths;
    private SpriteRenderer spriteTeeth;

    // Start is called before the first frame update
    void Start()
    {
        spriteTeeth = gameObject.GetComponent<SpriteRenderer>();
    }

	private void OnTriggerEnter2D(Collider2D other)
	{
        if(other.gameObject.tag == "Brush")
        {
            timeStart = Time.time;
        }
	}

	private void OnTriggerStay2D(Collider2D other)
	{
        if(other.gameObject.tag == "Brush")
        {
            // A zero timeStart covers contact that began before any enter event set the clock.
            if(timeStart == 0f)
            {
                timeStart = Time.time;
            }

            timeCurrent += Time.time - timeStart;
            timeStart = Time.time;

            if(timeCurrent >= 3f)
            {
                spriteTeeth.sprite = teeths[1];
                other.transform.parent.GetComponent<Brush>().IncreaseTeethWhite();
                gameObject.GetComponentInChildren<Collider2D>().enabled = false;
            }
            else if(timeCurrent >= 1.5f)
            {
                spriteTeeth.sprite = teeths[0];
            }
        }
	}
}
