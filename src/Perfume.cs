/*
 * Draggable spa tool. Once Flicker enables it, the player drags it, and while it overlaps a
 * Dragon-tagged collider with the mouse held, contact time builds up and fills the Timeline2 bar.
 * Touching the target starts looping rain and bloom particles and audios[1]; leaving the target or
 * releasing the mouse turns looping off. When the contact time reaches
 * ConstantSpa.TIME_PERFUME_AND_SHOWER_GEL, dragging stops, Update glides the object home, asks the
 * parent SpaController for the next item and disables this script. Set as ShowerGel, it also calls
 * DirtyController blur methods.
 */
using UnityEngine;

public class Perfume : MonoBehaviour, ISetUpFlicker {
    private Transform tranPerfume;
    private Vector3 posStart;
    private Vector3 screenPoint;
    private Vector3 offset;
    public bool canDrag;
    public GameObject effectRain;
    public GameObject effectBloom;
    private float timeStart;
    private float timeStay;
    private bool canPlayUpdate;
    public Items typeItem;
    public DirtyController dirtyController;
    private AudioSource[] audios;
    private ManagerMusic managerMusic;
    private bool isMouseUp;
    private bool isCollider;
    public Timeline2 timeline;

    void Start () {
        tranPerfume = gameObject.transform;
        posStart = tranPerfume.position;
        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    /// <summary>
    /// OnTriggerEnter2D does not fire again for a press that starts while already on the target, so
    /// effects and sound restart here. Resetting timeStart keeps time spent with the mouse up out
    /// of the sum.
    /// </summary>
    void OnMouseDown() {
        if(canDrag == true) {
            isMouseUp = false;
            #region colli
            if (isCollider == true) {
                timeStart = Time.time;
                effectRain.SetActive(true);
                effectRain.GetComponent<ParticleSystem>().loop = true;
                effectRain.GetComponent<ParticleSystem>().Play();
                effectBloom.SetActive(true);
                effectBloom.GetComponent<ParticleSystem>().loop = true;
                effectBloom.GetComponent<ParticleSystem>().Play();
                if (managerMusic.GetSound()) {
                    audios[1].Play();
                }
            }
            #endregion
            if (managerMusic.GetSound()) {
                audios[0].Play();
            }
            gameObject.GetComponent<Animator>().Play("Idle");
            // The offset is the object's position minus the cursor's world position at the
            // object's screen depth. OnMouseDrag adds it back, so the grab point stays under the
            // cursor.
            screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        }   
    }

    void OnMouseDrag() {
        // Once the goal time is reached, dragging stops, so the cursor does not pull against
        // Update's return glide.
        if (canDrag == true && timeStay < ConstantSpa.TIME_PERFUME_AND_SHOWER_GEL) {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            tranPerfume.position = curPosition;
        }
    }

    /// <summary>
    /// Runs even when canDrag is false. isMouseUp stops contact time from building up, and setting
    /// loop to false stops the particles from repeating.
    /// </summary>
    void OnMouseUp () {
        isMouseUp = true;
        effectRain.GetComponent<ParticleSystem>().loop = false;
        effectBloom.GetComponent<ParticleSystem>().loop = false;
        if (typeItem == Items.ShowerGel) {
            dirtyController.BlurSoapEnd();
        }
        if (managerMusic.GetSound()) {
            audios[1].Stop();
        }
    }

    /// <summary>
    /// Active only after the goal is met. It moves at 10 units per second until within 0.1 of
    /// posStart, then snaps there and calls ChangeItem on the parent, which must hold a
    /// SpaController. Disabling the script stops Update, so ChangeItem runs once.
    /// </summary>
    void Update() {
        if (canPlayUpdate == false) {
            return;
        }
        if (Vector3.Distance(tranPerfume.position, posStart) > 0.1f) {
            tranPerfume.position = Vector3.MoveTowards(tranPerfume.position, posStart, 10 * Time.deltaTime);
        } else {
            tranPerfume.position = posStart;
            tranPerfume.parent.GetComponent<SpaController>().ChangeItem();
            gameObject.GetComponent<Perfume>().enabled = false;
        }
    }

    /// <summary>
    /// timeStart marks the moment of entry, so the first Stay adds only time since contact began.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Dragon") {
            isCollider = true;
            if (managerMusic.GetSound()) {
                audios[1].Play();
            }
            effectRain.SetActive(true);
            effectRain.GetComponent<ParticleSystem>().loop = true;
            effectRain.GetComponent<ParticleSystem>().Play();
            effectBloom.SetActive(true);
            effectBloom.GetComponent<ParticleSystem>().loop = true;
            effectBloom.GetComponent<ParticleSystem>().Play();
            timeStart = Time.time;
            if (typeItem == Items.ShowerGel) {
                dirtyController.BlurOtherStart(Items.ShowerGel);
            }
        }
    }

    /// <summary>
    /// Adds the time since the last stamp, so timeStay is total contact with the mouse held; for
    /// example, touches of 1.2 s and 0.8 s give 2 s. The bar shows timeStay divided by the goal.
    /// </summary>
    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.tag == "Dragon" && isMouseUp == false) {
            timeStay += Time.time - timeStart;
            timeStart = Time.time;
            timeline.MinusTime(timeStay, ConstantSpa.TIME_PERFUME_AND_SHOWER_GEL);
            if (timeStay >= ConstantSpa.TIME_PERFUME_AND_SHOWER_GEL) {
                canPlayUpdate = true;
            }
        }
    }
    void OnTriggerExit2D(Collider2D other) {
        if (other.gameObject.tag == "Dragon") {
            isCollider = false;
            if (managerMusic.GetSound()) {
                audios[1].Stop();
            }
            effectRain.GetComponent<ParticleSystem>().loop = false;
            effectBloom.GetComponent<ParticleSystem>().loop = false;
            if (typeItem == Items.ShowerGel) {
                dirtyController.BlurSoapEnd();
            }
        }
    }

    /// <summary>
    /// SpaController reaches this through ISetUpFlicker. It enables dragging, plays Flicker and
    /// empties the bar.
    /// </summary>
    public void Flicker() {
        canDrag = true;
        gameObject.GetComponent<Animator>().Play("Flicker");
        timeline.ResetTimeLine();
    }
}
