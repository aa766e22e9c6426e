/*
 * Controls a draggable tool used on the yellow teeth. Once Flicker enables it, a press detaches it
 * from its animated parent, and dragging moves it while keeping the grab offset. Each call to
 * ExplosionTeethYellow plays the burst, counts one tooth and advances the Timeline. When the count
 * reaches ConstantDentist.NUMBER_TEETH_YELLOW, dragging stops, and Update returns the tool to
 * posStart, reattaches it and calls DentistController.ChangeItem. PlayMusic and StopMusic expose
 * the second audio source to other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Clevis : MonoBehaviour, ISetUpFlicker
{
    private Transform tranClevis;
    private SpriteRenderer spriteClevis;
    private Vector3 curPosition;
    private Vector3 posStart;
    private Transform parent;

    private Vector3 screenPoint, offset;


    public bool canDrag;
    private bool isFlicker;
    public bool isGoHome;
    public DentistController dentistController;
    private int numberTeethExplosion;
    public ParticleSystem particleExplosion;

    public Timeline timeLine;

    ManagerMusic managerMusic;
    AudioSource[] audios;

    // Start is called before the first frame update
    void Start()
    {
        tranClevis = gameObject.transform;
        // The blinking sprite belongs to the first child, not to this object.
        spriteClevis = tranClevis.GetChild(0).GetComponent<SpriteRenderer>();

        parent = tranClevis.parent;
        // The home position sits 0.2 units above the starting point.
        posStart = tranClevis.position + new Vector3(0f, 0.2f, 0f);

        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    private void OnMouseDown()
    {
        if (canDrag)
        {
            isFlicker = false;

            screenPoint = Camera.main.WorldToScreenPoint(transform.position);

            // The offset keeps the grabbed point under the cursor for the whole drag.
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

            // The tool is detached only while still parented, so the parent's DisAppear animation
            // plays once per round and no longer moves the tool.
            if (tranClevis.parent != null)
            {
                tranClevis.parent.GetComponent<Animator>().Play("DisAppear");
                tranClevis.parent = null;
            }
            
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
            tranClevis.position = curPosition;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isGoHome)
        {
            if (Vector3.Distance(tranClevis.position, posStart) > 0.1f)
            {
                // Moves 6 units per second and snaps home once within 0.1 units.
                tranClevis.position = Vector3.MoveTowards(tranClevis.position, posStart, 6 * Time.deltaTime);
            }
            else
            {
                tranClevis.position = posStart;
                tranClevis.parent = parent;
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
            spriteClevis.color = normal;
            yield return new WaitForSeconds(0.2f);
            spriteClevis.color = blur;
            yield return new WaitForSeconds(0.2f);
            spriteClevis.color = normal;
        }
    }

    public void ExplosionTeethYellow()
    {
        particleExplosion.Play();
        // Each call fills the timeline by its share; if NUMBER_TEETH_YELLOW were 5, the second
        // call would set it to 0.4. Reaching the total locks dragging and sends the tool home.
        numberTeethExplosion++;

        timeLine.MinusTime(numberTeethExplosion, ConstantDentist.NUMBER_TEETH_YELLOW);

        if (numberTeethExplosion == ConstantDentist.NUMBER_TEETH_YELLOW)
        {
            canDrag = false;
            isGoHome = true;
        }
    }

    /// <summary>
    /// Sound hooks for the second audio source; TeethYellow calls them while a tooth is scraped.
    /// </summary>
    public void PlayMusic()
    {
        if(managerMusic.GetSound())
        {
            audios[1].Play();
        }
    }

    public void StopMusic()
    {
        if (managerMusic.GetSound())
        {
            audios[1].Stop();
        }
    }
}
