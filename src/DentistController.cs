/*
 * Drives the dentist scene as a fixed run of tool steps. Skip fades out, swaps the backgrounds
 * after 0.83 s, then starts the tray jump animation and a repeating pain-sound coroutine; when the
 * jumps finish, ChangeItem activates the first tool. Each ChangeItem call handles the step in
 * indexItem and advances it by one, until step 8 runs End, which stops the pain loop, shows
 * wellDone and loads Home. The audios array follows the order of AudioSource components on this
 * object: 0 for skip, 1 for pain, 2 for jumps, 3 for the ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DentistController : MonoBehaviour {
    public GameObject pnFade;
    public GameObject bg1;
    public GameObject bg2;
    public Transform tranTray;
    private Animator animTray;
    public Animator animSpanner;
    private Transform clevis;
    private Transform brush;
    private Transform basketCotton;
    private Transform sweatCloth;
    private Transform bottleWater;
    public Animator animTimeLine;
    public Timeline scriptTimeLine;
    private int indexItem;
    public GameObject wellDone;
    private AudioSource[] audios;
    private ManagerMusic managerMusic;
    private bool isPain;
    public Transform canvastop;
    
    /// <summary>
    /// Tray children are fetched by sibling position, so the tray must hold clevis, brush,
    /// basketCotton, sweatCloth and bottleWater as children 0 to 4 in that order.
    /// </summary>
    void Start() {
        animTray = tranTray.GetComponent<Animator>();
        clevis = tranTray.GetChild(0);
        brush = tranTray.GetChild(1);
        basketCotton = tranTray.GetChild(2);
        sweatCloth = tranTray.GetChild(3);
        bottleWater = tranTray.GetChild(4);
        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    public void Skip() {
        pnFade.SetActive(true);
        StartCoroutine(TriggerSkip());
        if (managerMusic.GetSound()) {
            audios[0].Play();
        }
    }

    /// <summary>
    /// The scene swap waits 0.83 s, so it happens while pnFade is shown; End uses the same delay
    /// before switching back.
    /// </summary>
    IEnumerator TriggerSkip() {
        yield return new WaitForSeconds(0.83f);
        bg1.transform.GetChild(0).gameObject.SetActive(false);
        bg1.SetActive(false);
        bg2.SetActive(true);
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        StartCoroutine(JumpItemDentist());
        StartCoroutine(Pain());
        isPain = true;
    }

    /// <summary>
    /// Every tray child needs an Animator with a jump trigger. With five children the jumps start
    /// at 2.0, 2.25, 2.5, 2.75 and 3.0 s, and ChangeItem follows at 3.25 s.
    /// </summary>
    IEnumerator JumpItemDentist() {
        yield return new WaitForSeconds(2f);
        for (int i = 0; i < tranTray.childCount; i++) {
            if (managerMusic.GetSound()) {
                audios[2].Play();
            }
            tranTray.GetChild(i).GetComponent<Animator>().SetTrigger("jump");
            yield return new WaitForSeconds(0.25f);
        }
        ChangeItem();
    }

    /// <summary>
    /// Step order: 0, 3 and 6 use bottleWater; 1 and 7 use sweatCloth; 2 clevis; 4 basketCotton; 5
    /// brush; 8 runs End. Indexes above 8 match no case and only increment. Every step after 0
    /// replays the tray Appear animation, and some also turn on a canvastop child by index.
    /// </summary>
    public void ChangeItem() {
        switch (indexItem) {
            case 0:
                Change(bottleWater.GetComponent<ISetUpFlicker>());
                break;
            case 1: case 7:
                canvastop.GetChild(1).gameObject.SetActive(true);
                animTray.Play("Appear");
                Change(sweatCloth.GetComponent<ISetUpFlicker>());
                break;
            case 2:
                canvastop.GetChild(0).gameObject.SetActive(true);
                animTray.Play("Appear");
                Change(clevis.GetComponent<ISetUpFlicker>());
                break;
            case 3: case 6:
                animTray.Play("Appear");
                Change(bottleWater.GetComponent<ISetUpFlicker>());
                break;
            case 4:
                canvastop.GetChild(3).gameObject.SetActive(true);
                animTray.Play("Appear");
                Change(basketCotton.GetComponent<ISetUpFlicker>());
                break;
            case 5:
                canvastop.GetChild(2).gameObject.SetActive(true);
                animTray.Play("Appear");
                Change(brush.GetComponent<ISetUpFlicker>());
                break;
            case 8:
                StartCoroutine(End());
                break;
        }
        indexItem++;
    }

    /// <summary>
    /// Runs for every tool step, so the timeline animation and its reset happen before each tool
    /// starts flickering.
    /// </summary>
    private void Change(ISetUpFlicker setUpFlicker) {
        animTimeLine.Play("In");
        scriptTimeLine.ResetTimeLine();
        setUpFlicker.Flicker();
    }

    /// <summary>
    /// Clearing isPain lets the Pain loop end. The Home load gets a 4 s argument, and ManagerData
    /// records DressUp as the play type.
    /// </summary>
    IEnumerator End() {
        animTray.Play("Appear");
        yield return new WaitForSeconds(1);
        animTray.Play("DisAppear");
        animSpanner.Play("UnSpanner");
        yield return new WaitForSeconds(2f);
        pnFade.SetActive(true);
        yield return new WaitForSeconds(0.83f);
        bg1.SetActive(true);
        bg2.SetActive(false);
        isPain = false;
        if (managerMusic.GetSound()) {
            audios[3].Play();
        }
        wellDone.SetActive(true);
        StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 4f));
        MyAdvertisement.ShowFullNormal();
        ManagerData.Instance.SetTypePlay(TypePlay.DressUp);
    }

    /// <summary>
    /// isPain is read only between sounds, so clearing it ends the loop after the current 1 to 3 s
    /// wait and the sound that follows it.
    /// </summary>
    IEnumerator Pain() {
        isPain = true;
        while (isPain) {
            yield return new WaitForSeconds(Random.Range(1f, 3f));
            if (managerMusic.GetSound()) {
                audios[1].Play();
            }
        }
    }

    /// <summary>
    /// Leaves for Home with a 0.5 s argument instead of End's 4 s, and does not change the play
    /// type.
    /// </summary>
    public void Back () {
        StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 0.5f));
        MyAdvertisement.ShowFullNormal();
    }
}
