/*
 * Exit confirmation panel. Yes or No records the choice and plays the Out animation on the fade
 * and the panel. TriggerAnimExit then acts on the recorded choice.
 */
using UnityEngine;

public class PnExit : MonoBehaviour
{
    public GameObject fade;

    private Animator animFade, animExit;
    /// <summary>
    /// 1 means quit and 2 means close. The default 0 is handled like close.
    /// </summary>
    private int typeSelect;

    private AudioSource audioClick;
    private ManagerMusic managerMusic;

    // Use this for initialization
    void Start()
    {
        animExit = gameObject.GetComponent<Animator>();
        animFade = fade.GetComponent<Animator>();

        audioClick = gameObject.GetComponent<AudioSource>();
        managerMusic = ManagerMusic.Instance;
    }

    public void Yes()
    {
        typeSelect = 1;

        animFade.Play("Out");
        animExit.Play("Out");

        if (managerMusic.GetSound())
        {
            audioClick.Play();
        }
    }

    public void No()
    {
        typeSelect = 2;

        animFade.Play("Out");
        animExit.Play("Out");

        if (managerMusic.GetSound())
        {
            audioClick.Play();
        }
    }

    public void TriggerAnimExit()
    {
        // Time.timeScale is restored to 1 before acting.
        Time.timeScale = 1;
        if (typeSelect == 1)
        {
            // Any typeSelect other than 1 goes to the else branch and hides both the fade and this
            // panel.
            Application.Quit();
        }
        else
        {
            fade.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
