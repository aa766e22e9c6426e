/*
 * Spa comb that the player drags over the Dragon-tagged collider. Some other caller reports each
 * piece of trash that falls through MinusTrashFalling. Every call advances the timeline. At zero
 * the comb stops dragging, glides home in Update and asks the parent SpaController to change item.
 * audios[1] plays only while the comb touches the dragon.
 */
using UnityEngine;

public class Comb : MonoBehaviour, ISetUpFlicker
{

    private Transform tranComb;

    private Vector3 screenPoint;
    private Vector3 offset;

    public bool canDrag = false;

    public bool isGoHome = false;

    /// <summary>
    /// Count of trash still to remove, set in the inspector and lowered by one per
    /// MinusTrashFalling call.
    /// </summary>
    public int numberTrash;

    private Vector3 posStart;


    private AudioSource[] audios;
    private ManagerMusic managerMusic;

    public Timeline2 timeline;

    // Use this for initialization
    void Start()
    {
        tranComb = gameObject.transform;
        posStart = tranComb.position;

        managerMusic = ManagerMusic.Instance;

        audios = gameObject.GetComponents<AudioSource>();
    }

    private void OnMouseDown()
    {
        if (canDrag)
        {

            if (managerMusic.GetSound())
            {
                audios[0].Play();
            }

            gameObject.GetComponent<Animator>().Play("Idle");
            // It is turned to 270 degrees while held. Update turns it back to 0 when it goes home.
            tranComb.eulerAngles = new Vector3(0, 0, 270);

            this.screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            this.offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        }
    }

    void OnMouseDrag()
    {
        if (canDrag)
        {
            Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);

            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(screenPoint) + this.offset;
            tranComb.position = cursorPosition;
        }
    }

    private void Update()
    {
        if (isGoHome)
        {
            tranComb.eulerAngles = new Vector3(0, 0, 0);
            // MoveTowards does not overshoot, so at 2 units per second the comb settles exactly on
            // posStart and stays there.
            this.transform.position = Vector3.MoveTowards(tranComb.position, posStart, 2 * Time.deltaTime);
        }
    }

    public void MinusTrashFalling()
    {
        numberTrash--;
        // The progress passed is the amount removed out of 6. With numberTrash starting at 6, the
        // first call passes 1 and 6 and the sixth call passes 6 and 6.
        timeline.MinusTime(6 - numberTrash, 6);

        // The test is for exactly zero, so only the call that reaches zero stops dragging and
        // changes item.
        if (numberTrash == 0)
        {
            canDrag = false;
            isGoHome = true;
            tranComb.parent.GetComponent<SpaController>().ChangeItem();
        }
    }

    public void Flicker()
    {
        canDrag = true;
        // Unlike the blanket and dryer, this does not reset the timeline.
        gameObject.GetComponent<Animator>().Play("Flicker");
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Dragon" && managerMusic.GetSound())
        {
            audios[1].Play();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Dragon" && managerMusic.GetSound())
        {
            audios[1].Stop();
        }
    }
}
