/*
 * Settings panel. Start sets the sound and music button icons from ManagerMusic. Sound and Music
 * toggle each setting, update the icons and play or stop audio. Close plays the Out animations,
 * and TriggerAnimSetting then hides the panel and fade and restores Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    private ManagerMusic managerMusic;

    public GameObject fade;

    private Animator animFade;
    private Animator animSetting;

    public Button btnSound, btnMusic;

    public Sprite soundOn;
    public Sprite soundOff;
    public Sprite musicOn;
    public Sprite musicOff;

    public AudioSource[] audios;
    public AudioSource audioBg;

    // Use this for initialization
    void Start()
    {
        managerMusic = ManagerMusic.Instance;

        // Start replaces any inspector value of audios with the AudioSources on this object.
        // audios[1] is the click.
        audios = gameObject.GetComponents<AudioSource>();

        animSetting = gameObject.GetComponent<Animator>();

        animFade = fade.GetComponent<Animator>();

        if (managerMusic.GetSound())
        {
            btnSound.image.sprite = soundOn;

        }
        else
        {
            btnSound.image.sprite = soundOff;
        }

        if (managerMusic.GetMusic())
        {
            btnMusic.image.sprite = musicOn;

        }
        else
        {
            btnMusic.image.sprite = musicOff;
        }
    }

    public void Sound()
    {
        if (managerMusic.GetSound())
        {
            btnSound.image.sprite = soundOff;
            managerMusic.SetSound(false);

        }
        else
        {
            btnSound.image.sprite = soundOn;
            managerMusic.SetSound(true);

            // The click plays only when sound is turned on, after SetSound(true), so turning sound
            // off stays silent.
            audios[1].Play();
        }
    }

    public void Music()
    {
        managerMusic.SetMusic();

        // The state is read back after SetMusic, so the icon and background audio follow whatever
        // SetMusic left set.
        if (managerMusic.GetMusic())
        {
            btnMusic.image.sprite = musicOn;

            // The click still respects the sound setting, while the background follows only the
            // music setting.
            if (managerMusic.GetSound())
            {
                audios[1].Play();
            }
            audioBg.Play();
        }
        else
        {
            btnMusic.image.sprite = musicOff;

            audioBg.Stop();
        }
    }

    public void Close()
    {
        animFade.Play("Out");
        animSetting.Play("Out");

        if (managerMusic.GetSound())
        {
            audios[1].Play();
        }
    }

    public void TriggerAnimSetting()
    {
        // Resets the time scale and hides the fade and this panel.
        Time.timeScale = 1;
        fade.SetActive(false);
        gameObject.SetActive(false);
    }
}
