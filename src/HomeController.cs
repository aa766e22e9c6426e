/*
 * Home menu. Start layers the buttons so the button for the last chosen play type, then the exit
 * button, sit above the fade panel, and lights that button's first child. It shows the hint hand
 * after 0.65 s. Each button handler plays its click sounds and loads its scene through LoadSence.
 * canTouch lets only the first tap start a load.
 */
using System.Collections;
using UnityEngine;

public class HomeController : MonoBehaviour
{
    private ManagerData managerData;
    private ManagerMusic managerMusic;

    private AudioSource[] audios;

    //btn choose home
    public GameObject[] btnChooseTypePlay;
    public GameObject pnFade, btnExit;

    public Animator animloud;

    //hand
    public GameObject hand;

    //load scene
    private LoadSence loadSence;

    private bool canTouch = false;

    // Use this for initialization
    void Start()
    {
        managerData = ManagerData.Instance;
        managerMusic = ManagerMusic.Instance;

        audios = gameObject.GetComponents<AudioSource>();

        int typePlayCurrent = managerData.GetTypePlay();
        // Sibling order sets draw order for these UI objects. Moving the fade last, then the
        // chosen button, then the exit button puts the exit button on top, the chosen button under
        // it, and the fade under both.
        pnFade.transform.SetAsLastSibling();

        btnChooseTypePlay[typePlayCurrent].transform.SetAsLastSibling();
        // typePlayCurrent indexes btnChooseTypePlay directly, so the array needs an entry for
        // every stored play type.
        btnChooseTypePlay[typePlayCurrent].transform.GetChild(0).gameObject.SetActive(true);

        btnExit.transform.SetAsLastSibling();

        StartCoroutine(ActiveHand());

        loadSence = LoadSence.GetInstance();

        if (managerMusic.GetSound())
        {

            audios[0].Play();
        }

        // Set only at the end of Start, so taps before setup finishes are ignored.
        canTouch = true;
    }

    private IEnumerator ActiveHand()
    {
        yield return new WaitForSeconds(0.65f);
        hand.SetActive(true);
    }

    public void ChooseDragon()
    {
        // The click sounds play on every tap, even after a load has already begun.
        if (managerMusic.GetSound())
        {
            audios[0].Play();
            audios[1].Play();
        }

        if (canTouch)
        {
            // Cleared before loading, so a second tap during the 1.1 s wait cannot start another
            // load.
            canTouch = false;

            animloud.Play("In");

            StartCoroutine(loadSence.LoadSynSence("Choose Dragon", 1.1f));
        }
    }

    public void DressUp()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
            audios[1].Play();
        }
        if (canTouch)
        {
            canTouch = false;

            animloud.Play("In");

            StartCoroutine(loadSence.LoadSynSence("DressUp", 1.1f));
        }
    }

    public void Spa()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
            audios[1].Play();
        }
        if (canTouch)
        {
            canTouch = false;

            animloud.Play("In");

            StartCoroutine(loadSence.LoadSynSence("Spa", 1.1f));
        }
    }

    public void Dentist()
    {

        if (managerMusic.GetSound())
        {
            audios[0].Play();
            audios[1].Play();
        }
        if (canTouch)
        {
            canTouch = false;

            animloud.Play("In");

            StartCoroutine(loadSence.LoadSynSence("Dentist", 1.1f));
        }
    }

    public void Show()
    {

        if (managerMusic.GetSound())
        {
            audios[0].Play();
            audios[1].Play();
        }
        if (canTouch)
        {
            canTouch = false;

            animloud.Play("In");

            // This scene waits 2 s instead of the 1.1 s the other buttons use.
            StartCoroutine(loadSence.LoadSynSence("Show", 2));
        }
    }

    public void Exit()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
            audios[1].Play();
        }

        if (canTouch)
        {
            canTouch = false;

            // No animloud animation is played here, unlike the other buttons.
            StartCoroutine(loadSence.LoadSynSence("Menu", 0.3f));
        }
    }
}
