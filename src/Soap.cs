/*
 * Draggable soap tool that follows Perfume's pattern with a bubble effect. After Flicker the
 * player drags it, and while it overlaps a Dragon-tagged collider with the mouse held, contact
 * time builds up toward ConstantSpa.TIME_SOAP and fills the Timeline2 bar. Contact calls
 * DirtyController.BlurOtherStart(Items.Soap) and starts looping bubbles; leaving the target or
 * releasing the mouse calls BlurSoapEnd and turns the looping off. Reaching the goal ends
 * dragging, glides the soap back to its start, advances the parent SpaController once and disables
 * this script.
 */
using UnityEngine;

public class Soap : MonoBehaviour, ISetUpFlicker {
    private Transform tranSoap;
    private Vector3 posStart;
    private Vector3 screenPoint;
    private Vector3 offset;
    public bool canDrag;
    public GameObject effectBubble;
    private float timeStart;
    private float timeStay;
    private bool canPlayUpdate;
    public DirtyController dirtyController;
    private AudioSource[] audios;
    private ManagerMusic managerMusic;
    private bool isMouseUp;
    private bool isCollider;
    public Timeline2 timeline;

    void Start () {
        tranSoap = gameObject.transform;
        posStart = tranSoap.position;
        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    /// <summary>
    /// A press made while already touching the target gets no new trigger entry, so bubbles and
    /// audios[1] restart here. The new timeStart leaves out the time the mouse was up.
    /// </summary>
    void OnMouseDown() {
        if(canDrag == true) {
            isMouseUp = false;
            #region colli
            if (isCollider == true) {
                timeStart = Time.time;
                effectBubble.SetActive(true);
                effectBubble.GetComponent<ParticleSystem>().loop = true;
                effectBubble.GetComponent<ParticleSystem>().Play();
                if (managerMusic.GetSound()) {
                    audios[1].Play();
                }
            }
            #endregion
            gameObject.GetComponent<Animator>().Play("Idle");
            // Stores the gap between the object and the cursor's world point at the object's
            // depth, so dragging keeps the grab point under the cursor.
            screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            if (managerMusic.GetSound()) {
                audios[0].Play();
            }
        }   
    }

    void OnMouseDrag() {
        // Dragging ends once timeStay reaches the goal, leaving the object to Update's return
        // glide.
        if (canDrag == true && timeStay < ConstantSpa.TIME_SOAP) {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            tranSoap.position = curPosition;
        }
    }

    /// <summary>
    /// Unlike Perfume, this always calls BlurSoapEnd on release, even without contact or while
    /// canDrag is false.
    /// </summary>
    void OnMouseUp () {
        isMouseUp = true;
        effectBubble.GetComponent<ParticleSystem>().loop = false;
        dirtyController.BlurSoapEnd();
        if (managerMusic.GetSound()) {
            audios[1].Stop();
        }
    }

    /// <summary>
    /// Waits for the goal, then moves at 10 units per second until within 0.1 of posStart and snaps
    /// there. Disabling the script after ChangeItem ensures the parent advances only once.
    /// </summary>
    void Update() {
        if (canPlayUpdate == false) {
            return;
        }
        if (Vector3.Distance(tranSoap.position, posStart) > 0.1f) {
            tranSoap.position = Vector3.MoveTowards(tranSoap.position, posStart, 10 * Time.deltaTime);
        } else {
            tranSoap.position = posStart;
            tranSoap.parent.GetComponent<SpaController>().ChangeItem();
            gameObject.GetComponent<Soap>().enabled = false;
        }
    }

    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Dragon") {
            isCollider = true;
            effectBubble.SetActive(true);
            effectBubble.GetComponent<ParticleSystem>().loop = true;
            effectBubble.GetComponent<ParticleSystem>().Play();
            timeStart = Time.time;
            dirtyController.BlurOtherStart(Items.Soap);
            if (managerMusic.GetSound()) {
                audios[1].Play();
            }
        }
    }

    /// <summary>
    /// The sum spans all held touches; for example, 1.5 s then 1 s of contact gives 2.5 s. Each
    /// frame, the bar is set to timeStay divided by TIME_SOAP.
    /// </summary>
    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.tag == "Dragon" && isMouseUp == false) {
            timeStay += Time.time - timeStart;
            timeStart = Time.time;
            timeline.MinusTime(timeStay, ConstantSpa.TIME_SOAP);
            if (timeStay >= ConstantSpa.TIME_SOAP) {
                canPlayUpdate = true;
            }
        }
    }
    void OnTriggerExit2D(Collider2D other) {
        if (other.gameObject.tag == "Dragon") {
            isCollider = false;
            effectBubble.GetComponent<ParticleSystem>().loop = false;
            dirtyController.BlurSoapEnd();
            if (managerMusic.GetSound()) {
                audios[1].Stop();
            }
        }
    }

    /// <summary>
    /// Called through ISetUpFlicker by SpaController to enable dragging and start from an empty
    /// bar.
    /// </summary>
    public void Flicker() {
        canDrag = true;
        gameObject.GetComponent<Animator>().Play("Flicker");
        timeline.ResetTimeLine();
    }
}
