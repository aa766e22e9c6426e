/*
 * Handles the cloth that the player drags over the face to wipe it for a fixed total time. After
 * Flicker resets timeStay and enables the cloth, a press starts two sounds, detaches it from its
 * animated parent and restarts the drag clock. Each OnMouseDrag moves the cloth and adds elapsed
 * time, which feeds the Timeline. Releasing stops the looping sound but keeps the total, so
 * separate drags add up. Once the total passes ConstantDentist.TIME_SWEAT_CLOTH, dragging locks,
 * and Update returns the cloth to posStart, reattaches it and calls DentistController.ChangeItem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SweatCloth : MonoBehaviour, ISetUpFlicker
{
    private Transform tranSweatCloth;
    private SpriteRenderer spriteSweatCloth;
    private Vector3 curPosition;
    private Vector3 posStart;
    private Transform parent;

    private Vector3 screenPoint, offset;

    public bool canDrag;
    public bool draging;
    public bool isGoHome;
    private bool isFlicker;
    /// <summary>
    /// timeStart is the last moment drag time was counted; timeStay is the sum since the last
    /// Flicker.
    /// </summary>
    private float timeStart;
    private float timeStay;

    public Timeline timeLine;
    public DentistController dentistController;

    ManagerMusic managerMusic;
    AudioSource[] audios;

    // Start is called before the first frame update
    void Start()
    {
        tranSweatCloth = gameObject.transform;
        spriteSweatCloth = gameObject.GetComponent<SpriteRenderer>();

        parent = tranSweatCloth.parent;
        // Home is 0.2 units above the starting position.
        posStart = tranSweatCloth.position + new Vector3(0f, 0.2f, 0f);

        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    private void OnMouseDown()
    {
        if (canDrag)
        {
            if(managerMusic.GetSound())
            {
                audios[0].Play();
                audios[1].Play();
            }

            isFlicker = false;

            screenPoint = Camera.main.WorldToScreenPoint(transform.position);

            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

            if (tranSweatCloth.parent != null)
            {
                tranSweatCloth.parent.GetComponent<Animator>().Play("DisAppear");
                tranSweatCloth.parent = null;
            }

            // Resetting the clock here keeps the time between releases out of the total.
            timeStart = Time.time;
        }
    }

    private void OnMouseDrag()
    {
        if (canDrag)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            tranSweatCloth.position = curPosition;

            // Adds the time since the previous drag callback; for example, frames at 4.00 s and
            // 4.03 s add 0.03 s.
            timeStay += Time.time - timeStart;
            timeStart = Time.time;

            timeLine.MinusTime(timeStay, ConstantDentist.TIME_SWEAT_CLOTH);

            // Over the limit, dragging is locked, the second sound stops and Update takes over the
            // return.
            if(timeStay > ConstantDentist.TIME_SWEAT_CLOTH)
            {
                canDrag = false;
                draging = false;
                isGoHome = true;
                if (managerMusic.GetSound())
                {
                    audios[1].Stop();
                }
            }
        }
    }

    private void OnMouseUp()
    {
        if (canDrag)
        {
            draging = false;
            if (managerMusic.GetSound())
            {
                audios[1].Stop();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isGoHome)
        {
            // Moves at 6 units per second and snaps home within 0.1 units, then reattaches and
            // calls ChangeItem.
            if (Vector3.Distance(tranSweatCloth.position, posStart) > 0.1f)
            {
                tranSweatCloth.position = Vector3.MoveTowards(tranSweatCloth.position, posStart, 6 * Time.deltaTime);
            }
            else
            {
                tranSweatCloth.position = posStart;
                tranSweatCloth.parent = parent;
                isGoHome = false;
                dentistController.ChangeItem();
            }
        }
    }

    public void Flicker()
    {
        canDrag = true;
        timeStay = 0f;
        StartCoroutine(I_Flicker());
    }

    private IEnumerator I_Flicker()
    {
        isFlicker = true;
        Color blur = new Color(1, 1, 1, 0.4f);
        Color normal = new Color(1, 1, 1, 1);

        // Blinks 0.2 s at full opacity and 0.2 s dimmed until a press clears isFlicker.
        while (isFlicker)
        {
            spriteSweatCloth.color = normal;
            yield return new WaitForSeconds(0.2f);
            spriteSweatCloth.color = blur;
            yield return new WaitForSeconds(0.2f);
            spriteSweatCloth.color = normal;
        }
    }
}
