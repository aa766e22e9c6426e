/*
 * Tap-started spa tool. Once Flicker enables it, one press moves the shower to tranShow, rotates
 * it to 104 degrees and shows its first child. For ConstantSpa.TIME_SHOWER seconds, Update then
 * sweeps it back and forth over 2 units while the bar fills with elapsed time. When time runs out
 * it returns to posGen at ten times the speed, stops audios[1], resets its rotation and asks the
 * parent SpaController for the next item.
 */
using UnityEngine;

public class Shower : MonoBehaviour, ISetUpFlicker {
    public bool canDrag;
    private bool isMouseDown; //kiểm tra nếu di chuyển
    private Transform tranShower;
    public Transform tranShow; //vị trí click
    private Vector3 posTemp;
    private Vector3 posStart;

    private Vector3 posEnd; //vị trí đến
    private Vector3 posGen; //vị trí ban đầu
    public float speed;
    private float timeStart;
    public DirtyController dirtyController;
    private AudioSource[] audios;
    private ManagerMusic managerMusic;
    public Timeline2 timeline;

    void Start() {
        tranShower = gameObject.transform;
        posGen = tranShower.position;
        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    void OnMouseDown() {
        if (canDrag == true) {
            // canDrag is cleared at once, so a second press cannot restart the run.
            canDrag = false;
            timeline.ResetTimeLine();
            gameObject.GetComponent<Animator>().Play("Idle");
            tranShower.position = tranShow.position;
            tranShower.eulerAngles = new Vector3(0, 0, 104);
            tranShower.GetChild(0).gameObject.SetActive(true);
            posStart = tranShower.position;
            // posEnd is 2 units to the right of the start. The two swap whenever the shower comes
            // within 0.05 of posEnd, which gives the back-and-forth sweep.
            posEnd = tranShower.position + new Vector3(2f, 0f);
            isMouseDown = true;
            timeStart = Time.time;
            dirtyController.BlurShower();
            if (managerMusic.GetSound()) {
                audios[0].Play();
                audios[1].Play();
            }
        }
    }


    void Update() {
        if (isMouseDown == false) {
            return;
        }
        if (Time.time - timeStart < ConstantSpa.TIME_SHOWER) {
            timeline.MinusTime(Time.time - timeStart, ConstantSpa.TIME_SHOWER);
            float dis = Vector3.Distance(tranShower.position, posEnd);
            if (dis < 0.05f) {
                posTemp = posEnd;
                posEnd = posStart;
                posStart = posTemp;
            }
            tranShower.position = Vector3.MoveTowards(tranShower.position, posEnd, speed * Time.deltaTime);
        } else {
            // The bar stays below 1 during the sweep, so this call is the one that fills it;
            // Timeline2's completion sound plays here once, and later calls return early.
            timeline.MinusTime(ConstantSpa.TIME_SHOWER, ConstantSpa.TIME_SHOWER);
            if(Vector3.Distance(tranShower.position, posGen) > 0.1f) {
                tranShower.position = Vector3.MoveTowards(tranShower.position, posGen, speed * 10 * Time.deltaTime);
                tranShower.GetChild(0).gameObject.SetActive(false);
            } else {
                if (managerMusic.GetSound()) {
                    audios[1].Stop();
                }
                tranShower.position = posGen;
                tranShower.parent.GetComponent<SpaController>().ChangeItem();
                // Clearing isMouseDown stops Update, so ChangeItem runs once.
                isMouseDown = false;
                tranShower.eulerAngles = Vector3.zero;
            }
        }
    }

    public void Flicker() {
        canDrag = true;
        gameObject.GetComponent<Animator>().Play("Flicker");
    }
}
