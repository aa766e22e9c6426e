/*
 * Drives a squeeze bottle that the player drags around to rain water, and returns it once enough
 * drag time has been spent. A press detaches the bottle from its animated parent and starts two
 * coroutines that run while draging is true. One squeezes the sprite and plays the rain particles;
 * the other spawns droplet effects at child points of posDroplets. OnMouseDrag moves the bottle
 * and adds elapsed time to timeStay, which feeds the Timeline. Once timeStay passes
 * ConstantDentist.TIME_BOTTLE_WATER, Update flies the bottle back to posStart, reparents it and
 * calls DentistController.ChangeItem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BottleWater : MonoBehaviour, ISetUpFlicker
{
    private Transform tranBottleWater;
    private SpriteRenderer spriteBottleWater;
    private Vector3 curPosition;
    private Vector3 posStart;
    private Transform parent;

    private Vector3 screenPoint, offset;

    public GameObject effectRain;
    private ParticleSystem particleRain;
    public GameObject effectDroplets;
    public GameObject posDroplets;
    /// <summary>
    /// Index of the last droplet spawn point used. It persists across presses, so spawning carries
    /// on around the points.
    /// </summary>
    private int posCurrent;

    public bool canDrag;
    public bool draging;
    public bool isGoHome;
    /// <summary>
    /// timeStart marks the last moment drag time was counted; timeStay is the total time dragged
    /// since the last Flicker.
    /// </summary>
    private float timeStart;
    private float timeStay;
    public Sprite spriteBottleNormal;
    public Sprite spriteBottleConfined;
    public Timeline timeLine;
    public DentistController dentistController;
    private bool isFlicker;

    ManagerMusic managerMusic;
    AudioSource[] audios;

    // Start is called before the first frame update
    void Start()
    {
        tranBottleWater = gameObject.transform;
        spriteBottleWater = gameObject.GetComponent<SpriteRenderer>();
        particleRain = effectRain.GetComponent<ParticleSystem>();
        parent = tranBottleWater.parent;
        // The home spot is 0.2 units above where the bottle starts, and Update returns the bottle
        // there.
        posStart = tranBottleWater.position + new Vector3(0f, 0.2f, 0f);

        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    private void OnMouseDown()
    {
        if (canDrag)
        {
            isFlicker = false;

            screenPoint = Camera.main.WorldToScreenPoint(transform.position);

            // Offset from the cursor to the bottle's pivot, so the bottle keeps its grab point
            // instead of snapping its centre to the cursor.
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

            if (tranBottleWater.parent != null)
            {
                tranBottleWater.parent.GetComponent<Animator>().Play("DisAppear");
                tranBottleWater.parent = null;
            }

            draging = true;

            // Only one droplet loop and one squeeze loop may run; still-running ones from an
            // earlier press are stopped first.
            if (spawnWater != null)
            {
                StopCoroutine(spawnWater);
            }

            spawnWater = SpawnWater();
            StartCoroutine(spawnWater);
            if (changeSpriteBottle != null)
            {
                StopCoroutine(changeSpriteBottle);
            }

            changeSpriteBottle = ChangeSpriteBottle();
            StartCoroutine(changeSpriteBottle);
            // Restarting the clock on each press keeps the time between releases from being
            // counted as drag time.
            timeStart = Time.time;

            if(managerMusic.GetSound())
            {
                audios[0].Play();
            }
        }
    }

    private void OnMouseDrag()
    {
        if (canDrag)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            tranBottleWater.position = curPosition;

            // Adds only the time between drag callbacks; for example, frames at 10.00 s and 10.02
            // s add 0.02 s.
            timeStay += Time.time - timeStart;
            timeStart = Time.time;

            timeLine.MinusTime(timeStay, ConstantDentist.TIME_BOTTLE_WATER);

            // Past the limit, dragging is locked and draging goes false, so both coroutines exit
            // at their next check; Update then takes the bottle home.
            if(timeStay > ConstantDentist.TIME_BOTTLE_WATER)
            {
                canDrag = false;
                draging = false;
                isGoHome = true;
                particleRain.Stop();
            }
        }
    }

    private void OnMouseUp()
    {
        if (canDrag)
        {
            // Release only clears draging. timeStay is kept, so several shorter drags add up
            // toward the limit.
            draging = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isGoHome)
        {
            // Moves at 6 units per second and snaps onto posStart once within 0.1 units, then
            // hands control back through ChangeItem.
            if (Vector3.Distance(tranBottleWater.position, posStart) > 0.1f)
            {
                tranBottleWater.position = Vector3.MoveTowards(tranBottleWater.position, posStart, 6 * Time.deltaTime);
            }
            else
            {
                tranBottleWater.position = posStart;
                tranBottleWater.parent = parent;
                isGoHome = false;
                dentistController.ChangeItem();
            }
        }
    }

    private IEnumerator changeSpriteBottle;
    private IEnumerator ChangeSpriteBottle()
    {
        // One cycle is 0.05 s squeezed plus 1.2 s normal, so the rain and the sound restart about
        // every 1.25 s while dragging.
        while (draging)
        {
            if(managerMusic.GetSound())
            {
                audios[1].Play();
            }

            spriteBottleWater.sprite = spriteBottleConfined;
            particleRain.Play();
            yield return new WaitForSeconds(0.05f);
            spriteBottleWater.sprite = spriteBottleNormal;
            yield return new WaitForSeconds(1.2f);
        }
    }

    private IEnumerator spawnWater;
    private IEnumerator SpawnWater()
    {
        int numPositionSpawn = posDroplets.transform.childCount;

        while (draging)
        {
            // Indexes wrap back after childCount - 1 and are incremented before use. With four
            // children the points used are 1, 2, 3, 1, 2, 3, and child 0 is not chosen.
            if(posCurrent == (numPositionSpawn - 1))
            {
                posCurrent = 0;
            }

            posCurrent++;

            Instantiate(effectDroplets, posDroplets.transform.GetChild(posCurrent).position, Quaternion.identity);
            // Spawns one droplet every 1.5 s while the bottle is held.
            yield return new WaitForSeconds(1.5f);
        }
    }

    public void Flicker()
    {
        // Clearing timeStay makes each new round of this item start from zero drag time.
        timeStay = 0f;
        canDrag = true;

        StartCoroutine(I_Flicker());
    }

    private IEnumerator I_Flicker()
    {
        isFlicker = true;
        Color blur = new Color(1, 1, 1, 0.4f);
        Color normal = new Color(1, 1, 1, 1);

        // Blinks 0.15 s at full opacity and 0.15 s dimmed until a press clears isFlicker.
        while (isFlicker)
        {
            spriteBottleWater.color = normal;
            yield return new WaitForSeconds(0.15f);
            spriteBottleWater.color = blur;
            yield return new WaitForSeconds(0.15f);
            spriteBottleWater.color = normal;
        }
    }
}
