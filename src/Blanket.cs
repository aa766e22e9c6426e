/*
 * Spa blanket tool that the player drags onto the Dragon-tagged collider and holds there. Flicker
 * enables dragging. The trigger callbacks add up how long it overlaps the dragon while the mouse
 * is held and pass that total to the timeline. Once the total reaches ConstantSpa.TIME_BLANKET,
 * Update glides it back to its start, asks the parent SpaController to change item and disables
 * this component. audios[0] is the pick-up sound and audios[1] the sound played while touching.
 */
using UnityEngine;

public class Blanket : MonoBehaviour, ISetUpFlicker
{

    private Transform tranEmergency;

    private Vector3 posStart;

    private Vector3 screenPoint;
    private Vector3 offset;

    public bool canDrag = false;


    /// <summary>
    /// timeStay is the overlap time counted so far. timeStart is the Time.time of the last sample,
    /// so each stay frame adds only the time since the previous sample.
    /// </summary>
    private float timeStart, timeStay;

    private bool canPlayUpdate = false;

    private AudioSource[] audios;
    private ManagerMusic managerMusic;

    private bool isMouseUp, isCollider;

    public Timeline2 timeline;

    // Use this for initialization
    void Start()
    {
        tranEmergency = gameObject.transform;
        posStart = tranEmergency.position;

        managerMusic = ManagerMusic.Instance;

        audios = gameObject.GetComponents<AudioSource>();
    }

    private void OnMouseDown()
    {
        if (canDrag)
        {
            isMouseUp = false;
            // Pressing again while still over the dragon restarts the sample clock, so the time
            // spent released is not counted.
            if (isCollider)
            {
                timeStart = Time.time;
                if (managerMusic.GetSound())
                {
                    audios[1].Play();
                }
            }



            if (managerMusic.GetSound())
            {
                audios[0].Play();
            }

            gameObject.GetComponent<Animator>().Play("Idle");

            this.screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            // offset is the gap between the object and the cursor at the object's screen depth.
            // Dragging keeps that gap, so the grab point stays under the cursor instead of the
            // centre snapping to it.
            this.offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        }
    }

    void OnMouseDrag()
    {
        // Once the full time is reached the blanket can no longer be dragged, which leaves Update
        // free to bring it back.
        if (canDrag && timeStay < ConstantSpa.TIME_BLANKET)
        {
            Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);

            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(screenPoint) + this.offset;
            tranEmergency.position = cursorPosition;
        }
    }

    private void OnMouseUp()
    {
        isMouseUp = true;

        if (managerMusic.GetSound())
        {
            audios[1].Stop();
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (!canPlayUpdate)
        {
            return;
        }

        if (Vector3.Distance(tranEmergency.position, posStart) > 0.1f)
        {
            // At 10 units per second, a blanket 2 units from its start takes about 0.2 s to
            // return.
            tranEmergency.position = Vector3.MoveTowards(tranEmergency.position, posStart, 10 * Time.deltaTime);
        }
        else
        {
            tranEmergency.position = posStart;

            // The component disables itself on the next line, so ChangeItem runs only once.
            tranEmergency.parent.GetComponent<SpaController>().ChangeItem();

            gameObject.GetComponent<Blanket>().enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Dragon")
        {
            isCollider = true;
            timeStart = Time.time;

            if (managerMusic.GetSound())
            {
                audios[1].Play();
            }
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Dragon" && !isMouseUp)
        {
            // Example: stay frames at Time.time 3.00 and 3.02 add 0.02 s. While the mouse is up,
            // isMouseUp blocks any adding.
            timeStay += Time.time - timeStart;
            timeStart = Time.time;

            timeline.MinusTime(timeStay, ConstantSpa.TIME_BLANKET);


            if (timeStay >= ConstantSpa.TIME_BLANKET)
            {
                // Starting the return here also blocks further dragging through the timeStay test
                // in OnMouseDrag.
                canPlayUpdate = true;
                if (managerMusic.GetSound())
                {
                    audios[1].Stop();
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Dragon")
        {
            isCollider = false;
        }

        if (other.gameObject.tag == "Dragon" && managerMusic.GetSound())
        {
            audios[1].Stop();
        }
    }

    public void Flicker()
    {
        canDrag = true;
        gameObject.GetComponent<Animator>().Play("Flicker");
        // The timeline is reset each time this tool becomes active, so it starts from an empty
        // bar.
        timeline.ResetTimeLine();
    }


}
