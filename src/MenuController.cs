/*
 * Main menu. It starts the background music if music is enabled. Play loads Home after 0.5 s,
 * Settting opens the settings panel over the fade, and Exit either hands off to
 * MyAdvertisement.ExitGame or opens the exit panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
    [SerializeField]
    private GameObject pnFade, pnSetting, pnExit;

    private AudioSource[] audios;
    public AudioSource audioBg;
    private ManagerMusic managerMusic;

    // Use this for initialization
    void Start()
    {
        managerMusic = ManagerMusic.Instance;

        // audios[0] is the play click. audios[1] and audios[2] play together for the panel
        // buttons, so three AudioSources are needed on this object.
        audios = gameObject.GetComponents<AudioSource>();

        if (managerMusic.GetMusic())
        {
            audioBg.Play();
        }

    }

    public void Play()
    {
        if (managerMusic.GetSound())
        {
            audios[0].Play();
        }

        StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 0.5f));
    }

    public void Settting()
    {
        if (managerMusic.GetSound())
        {
            audios[1].Play();
            audios[2].Play();
        }

        pnFade.SetActive(true);
        pnSetting.SetActive(true);
    }

    public void Exit()
    {
        if (managerMusic.GetSound())
        {
            audios[1].Play();
            audios[2].Play();
        }

        // The choice depends only on MyAdvertisement.isAd(). When it returns false, the in-game
        // exit panel is shown instead.
        if (MyAdvertisement.isAd())
        {
            MyAdvertisement.ExitGame();
        }
        else
        {
            pnFade.SetActive(true);
            pnExit.SetActive(true);
        }
    }
}
