/*
 * Handles the toothbrush that the player scrubs across the mouth until every tooth is white. A
 * press tags the brush's first child as Brush, so Teeth objects start timing contact with it. The
 * same press detaches the brush from its animated parent and turns on the foam effect, and
 * dragging moves the brush and mirrors it by screen side. Each Teeth that finishes calls
 * IncreaseTeethWhite, which advances the Timeline. Once the count equals the number of children
 * under tranMouse, dragging stops, and Update flies the brush home and calls
 * DentistController.ChangeItem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Brush : MonoBehaviour, ISetUpFlicker
{
    private Transform tranBrush;
    private SpriteRenderer spriteBrush;
    private Vector3 curPosition;
    private Vector3 posStart;
    private Transform parent;

    private Vector3 screenPoint, offset;

    public GameObject effectFoam;

    public bool canDrag;
    private bool isFlicker;
    public bool isGoHome;
    private float timeStart;
    private float timeStay;
    public DentistController dentistController;
    /// <summary>
    /// Target count, taken in Start as the number of children of tranMouse, so every child there
    /// counts as one tooth to whiten.
    /// </summary>
    private int numberTeethYellow;
    private int numberTeethWhite;
    public Transform tranMouse;
    public Timeline timeLine;

    ManagerMusic managerMusic;
    AudioSource[] audios;

    // Start is called before the first frame update
    void Start()
    {
        tranBrush = gameObject.transform;
        spriteBrush = gameObject.GetComponent<SpriteRenderer>();

        numberTeethYellow = tranMouse.childCount;
        numberTeethWhite = 0;

        parent = tranBrush.parent;
        posStart = tranBrush.position + new Vector3(0f, 0.2f, 0f);

        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    private void OnMouseDown()
    {
        if (canDrag)
        {
            isFlicker = false;

            // Teeth react only to colliders tagged Brush, so scrubbing has no effect until the
            // brush has been pressed once.
            tranBrush.GetChild(0).tag = "Brush";

            screenPoint = Camera.main.WorldToScreenPoint(transform.position);

            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

            if (tranBrush.parent != null)
            {
                tranBrush.parent.GetComponent<Animator>().Play("DisAppear");
                tranBrush.parent = null;
            }

            effectFoam.SetActive(true);

            if(managerMusic.GetSound())
            {
                audios[0].Play();
                audios[1].Play();
            }
        }
    }

    private void OnMouseDrag()
    {
        if (canDrag)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            tranBrush.position = curPosition;

            // The brush is mirrored when right of x = 1 and unmirrored when left of x = -1.
            // Between those bounds the previous facing stays, so it does not flip on every small
            // move near the centre.
            if (tranBrush.position.x > 1f)
            {
                tranBrush.localScale = new Vector3(-1f, 1f, 1f);
            }
            else if(tranBrush.position.x < -1f)
            {
                tranBrush.localScale = new Vector3(1f, 1f, 1f);
            }
        }
    }

    public void IncreaseTeethWhite()
    {
        numberTeethWhite++;
        // The timeline fill is the share of whitened teeth; for example, 3 of 12 children gives
        // 0.25.
        timeLine.MinusTime(numberTeethWhite, numberTeethYellow);

        if (numberTeethYellow == numberTeethWhite)
        {
            if (managerMusic.GetSound())
            {
                audios[1].Stop();
            }

            canDrag = false;
            isGoHome = true;
            // Turning off looping lets the foam finish its current cycle instead of being cut off.
            effectFoam.GetComponent<ParticleSystem>().loop = false;
           
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isGoHome)
        {
            if (Vector3.Distance(tranBrush.position, posStart) > 0.1f)
            {
                // Returns at 6 units per second and snaps to posStart within 0.1 units, then
                // reattaches and passes control on.
                tranBrush.position = Vector3.MoveTowards(tranBrush.position, posStart, 6 * Time.deltaTime);
            }
            else
            {
                tranBrush.position = posStart;
                tranBrush.parent = parent;
                isGoHome = false;
                dentistController.ChangeItem();
            }
        }
    }

    public void Flicker()
    {
        canDrag = true;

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
            spriteBrush.color = normal;
            yield return new WaitForSeconds(0.2f);
            spriteBrush.color = blur;
            yield return new WaitForSeconds(0.2f);
            spriteBrush.color = normal;
        }
    }
}
