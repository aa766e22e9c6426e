/*
 * Exposes two sound triggers to other scripts: RobotSound plays the first AudioSource on this
 * object and SnailSound the second, each only when ManagerMusic reports sound as enabled.
 */
using UnityEngine;

public class Spanner : MonoBehaviour
{
    AudioSource[] audios;
    ManagerMusic managerMusic;

    // Start is called before the first frame update
    void Start()
    {
        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();
    }

    public void RobotSound()
    {
        if(managerMusic.GetSound())
        {
            audios[0].Play();
        }
    }

    public void SnailSound()
    {
        if (managerMusic.GetSound())
        {
            audios[1].Play();
        }
    }
}
