/*
 * Spa dryer tool. After Flicker, the player drags it onto the Dragon-tagged collider. A particle
 * effect blows toward the dragon from whichever side the dryer is on, and the dryer is mirrored to
 * face it. Stay callbacks add up overlap time while the mouse is held and pass the total to the
 * timeline. At ConstantSpa.TIME_DRYER, dragging stops, Update returns the dryer to its start,
 * tells the parent SpaController to change item and disables the component.
 */
using UnityEngine;

public class Dryer : MonoBehaviour, ISetUpFlicker
{

    private Transform tranDryer;

    public Transform tranDragon;
    /// <summary>
    /// The dragon's x is read once in Start, so every later side test compares against that
    /// starting position.
    /// </summary>
    private float xPosDragon;

    private Vector3 posStart;

    private Vector3 screenPoint;
    private Vector3 offset;

    public bool canDrag = false;

    /// <summary>
    /// Set on the first trigger contact and cleared on exit. It lets dragging switch the effect
    /// direction only while touching.
    /// </summary>
    private bool isTouchDragon = false;

    public GameObject effectR_To_L, effectL_To_R;

    private float timeStart, timeStay;

    private bool canPlayUpdate = false;

    private AudioSource[] audios;
    private ManagerMusic managerMusic;

    private bool isMouseUp, isCollider;

    public Timeline2 timeline;

    // Use this for initialization
    void Start()
    {
        tranDryer = gameObject.transform;

        xPosDragon = tranDragon.position.x;

        posStart = tranDryer.position;

        managerMusic = ManagerMusic.Instance;

        audios = gameObject.GetComponents<AudioSource>();
    }

    private void OnMouseDown()
    {
        if (canDrag)
        {
            isMouseUp = false;

            if (isCollider)
            {
                // Restarting the sample clock on a fresh press means time spent released while
                // over the dragon is not counted.
                timeStart = Time.time;

                // The right-side effect is chosen when the dryer is right of the dragon, and the
                // left-side one otherwise.
                if (tranDryer.position.x > xPosDragon)
                {
                    effectR_To_L.SetActive(true);
                }
                else
                {
                    effectL_To_R.SetActive(true);
                }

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
            this.offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        }
    }

    void OnMouseDrag()
    {
        // Once the time is complete, canPlayUpdate blocks dragging so Update can move the dryer
        // home.
        if (canDrag && !canPlayUpdate)
        {
            Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);

            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(screenPoint) + this.offset;
            tranDryer.position = cursorPosition;

            if (tranDryer.position.x > xPosDragon)
            {
                // A scale of 1 on the right and -1 on the left mirrors the sprite to face the
                // dragon.
                tranDryer.localScale = new Vector3(1, 1, 1);
                if (isTouchDragon)
                {
                    // The effect for the side just left stops looping, so it runs out instead of
                    // being cut off. The effect for the new side loops and starts again.
                    effectL_To_R.GetComponent<ParticleSystem>().loop = false;
                    effectR_To_L.SetActive(true);
                    effectR_To_L.GetComponent<ParticleSystem>().loop = true;
                    effectR_To_L.GetComponent<ParticleSystem>().Play();
                }
            }
            else
            {
                tranDryer.localScale = new Vector3(-1, 1, 1);

                if (isTouchDragon)
                {
                    effectR_To_L.GetComponent<ParticleSystem>().loop = false;
                    effectL_To_R.SetActive(true);
                    effectL_To_R.GetComponent<ParticleSystem>().loop = true;
                    effectL_To_R.GetComponent<ParticleSystem>().Play();
                }
            }
        }
    }

    private void OnMouseUp()
    {
        isMouseUp = true;

        // Releasing hides both effects and stops the blowing sound, even while still over the
        // dragon.
        effectR_To_L.SetActive(false);
        effectL_To_R.SetActive(false);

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

        if (Vector3.Distance(tranDryer.position, posStart) > 0.1f)
        {
            tranDryer.position = Vector3.MoveTowards(tranDryer.position, posStart, 10 * Time.deltaTime);
        }
        else
        {
            tranDryer.position = posStart;

            tranDryer.parent.GetComponent<SpaController>().ChangeItem();

            gameObject.GetComponent<Dryer>().enabled = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Dragon")
        {
            isCollider = true;
            isTouchDragon = true;

            if (tranDryer.position.x > xPosDragon)
            {
                effectR_To_L.SetActive(true);
            }
            else
            {
                effectL_To_R.SetActive(true);
            }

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
            // Example: with stay frames at 1.00 and 1.05 s the total grows by 0.05 s. With
            // TIME_DRYER at 5, that takes about 100 such frames held.
            timeStay += Time.time - timeStart;
            timeStart = Time.time;

            // timeline receives the running total and the target time.
            timeline.MinusTime(timeStay, ConstantSpa.TIME_DRYER);

            // Reaching the target starts the return in Update. The blowing sound is not stopped
            // here.
            if (timeStay >= ConstantSpa.TIME_DRYER)
            {
                canPlayUpdate = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Dragon")
        {
            isCollider = false;
            isTouchDragon = false;
            effectR_To_L.SetActive(false);
            effectL_To_R.SetActive(false);

            if (managerMusic.GetSound())
            {
                audios[1].Stop();
            }
        }
    }

    public void Flicker()
    {
        canDrag = true;
        gameObject.GetComponent<Animator>().Play("Flicker");
        timeline.ResetTimeLine();
    }
}
