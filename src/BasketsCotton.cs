/*
 * Lets the player pull cotton pads out of a basket and drop them on decayed teeth. Once Flicker
 * has enabled dragging, each press spawns or reuses one cotton object that follows the cursor.
 * Releasing it over a collider on the DecayTooth layer fades that tooth and the pad away and
 * advances the Timeline. A miss sets goBack, so Update glides the pad back to the basket and hides
 * it. When the repaired count reaches ConstantDentist.NUMBER_TEETH_DECAY, dragging stops,
 * DentistController.ChangeItem is called and the basket rejoins its original parent a second
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BasketsCotton : MonoBehaviour, ISetUpFlicker
{
    private Transform tranBasketsCotton;
    private SpriteRenderer spriteBasketCotton;
    /// <summary>
    /// Original parent, saved in Start so SetParentForItem can reattach the basket after the first
    /// press has detached it.
    /// </summary>
    private Transform parent;

    public GameObject preCotton;
    /// <summary>
    /// Pad that is in hand or flying back. It is set to null once a pad lands on a tooth, so the
    /// next press instantiates a fresh one.
    /// </summary>
    private Transform tranCotton;

    /// <summary>
    /// Screen-space position of the basket. Its z is reused so that cursor positions convert back
    /// to world points at the basket's depth.
    /// </summary>
    private Vector3 screenPoint;

    private bool goBack;
    private bool canDrag;
    private bool isFlicker;
    private int numberTeethBeRepair;
    private bool isFirstMouseDown;

    public DentistController dentistController;
    public Timeline timeLine;

    ManagerMusic managerMusic;
    AudioSource[] audios;

    // Start is called before the first frame update
    void Start()
    {
        tranBasketsCotton = gameObject.transform;
        spriteBasketCotton = gameObject.GetComponent<SpriteRenderer>();

        parent = tranBasketsCotton.parent;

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
            }

            isFlicker = false;

            // Only the first press plays the parent's DisAppear animation and detaches the basket,
            // so the basket stays in the scene while its holder animates away.
            if (!isFirstMouseDown)
            {
                isFirstMouseDown = true;
                tranBasketsCotton.parent.GetComponent<Animator>().Play("DisAppear");
                tranBasketsCotton.parent = null;
            }
            
            screenPoint = Camera.main.WorldToScreenPoint(transform.position);

            Vector3 posCurrent = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

            if (tranCotton == null)
            {
                GameObject cotton = Instantiate(preCotton, posCurrent, Quaternion.identity);

                tranCotton = cotton.transform;
            }
            else
            {
                // Reuses a pad that was flying home. Clearing goBack first stops Update from
                // pulling it away from the cursor.
                goBack = false;
                tranCotton.gameObject.SetActive(true);
                tranCotton.position = posCurrent;
            }
        }
    }

    private void OnMouseDrag()
    {
        if (canDrag)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
            tranCotton.position = curPosition;
        }
    }

    private void OnMouseUp()
    {
        if (canDrag)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
            // The shift turns the layer index into a one-bit mask, so the ray reports only
            // DecayTooth colliders. The ray runs 1 unit along -z from the cursor's world point.
            int layerMask = 1 << LayerMask.NameToLayer("DecayTooth");
            RaycastHit2D hit = Physics2D.Raycast(curPosition, Vector3.back, 1f, layerMask);

            if(hit.collider != null)
            {
                tranCotton.position = hit.collider.transform.position;

                StartCoroutine(BlurTeethDecay(tranCotton, hit.collider.gameObject));

                //Dat bong xuong
                tranCotton = null;

                // Each successful drop counts once and fills the timeline by its share; if
                // NUMBER_TEETH_DECAY were 4, the second drop would set it to 0.5.
                numberTeethBeRepair++;
                timeLine.MinusTime(numberTeethBeRepair, ConstantDentist.NUMBER_TEETH_DECAY);

                if (numberTeethBeRepair == ConstantDentist.NUMBER_TEETH_DECAY)
                {
                    canDrag = false;
                    dentistController.ChangeItem();
                    StartCoroutine(SetParentForItem());
                }
            }
            else
            {
                // The drop missed every decayed tooth, so Update now carries the pad back to the
                // basket.
                goBack = true;
            }
        }
    }

    private IEnumerator SetParentForItem()
    {
        // The basket stays unparented for one second after the last tooth before it is reattached.
        yield return new WaitForSeconds(1f);
        tranBasketsCotton.parent = parent;
    }

    private IEnumerator BlurTeethDecay(Transform tranCotton, GameObject decay)
    {
        SpriteRenderer spriteCotton = tranCotton.GetComponent<SpriteRenderer>();
        SpriteRenderer spriteDecay = decay.GetComponent<SpriteRenderer>();

       if(managerMusic.GetSound())
        {
            audios[1].Play();
        }

        // Alpha falls by 0.01 every 0.05 s, so the pad and the tooth fade over about 100 steps,
        // roughly five seconds. Only then is the tooth object destroyed; the pad object is only
        // faded.
        float alphaCurrent = 1f;

        while (alphaCurrent > 0)
        {
            alphaCurrent -= 0.01f;

            spriteCotton.color = new Color(1, 1, 1, alphaCurrent);
            spriteDecay.color = new Color(1, 1, 1, alphaCurrent);

            yield return new WaitForSeconds(0.05f);
        }

        Destroy(decay);
    }

    private void Update()
    {
        if (!goBack)
        {
            return;
        }

        // The return step is Time.time / 100 per frame, so it grows with time since the game
        // started; 30 s in, the pad moves up to 0.3 units each frame.
        if (Vector3.Distance(tranCotton.position, tranBasketsCotton.position) > 0.1f)
        {
            tranCotton.position = Vector3.MoveTowards(tranCotton.position, tranBasketsCotton.position, Time.time / 100f);
        }
        else
        {
            // Within 0.1 units of the basket the pad is hidden, not destroyed, so the next press
            // can reactivate it.
            goBack = false;
            tranCotton.gameObject.SetActive(false);
        }
    }

    public void Flicker()
    {
        // Entry point for ISetUpFlicker: it enables dragging and starts blinking the basket until
        // the next press clears isFlicker.
        canDrag = true;

        StartCoroutine(I_Flicker());
    }

    private IEnumerator I_Flicker()
    {
        isFlicker = true;
        Color blur = new Color(1, 1, 1, 0.4f);
        Color normal = new Color(1, 1, 1, 1);

        // Each pass shows full opacity for 0.15 s, then 40% for 0.15 s. isFlicker is checked only
        // between passes, so blinking ends at most one pass after a press.
        while (isFlicker)
        {
            spriteBasketCotton.color = normal;
            yield return new WaitForSeconds(0.15f);
            spriteBasketCotton.color = blur;
            yield return new WaitForSeconds(0.15f);
            spriteBasketCotton.color = normal;
        }
    }
}
