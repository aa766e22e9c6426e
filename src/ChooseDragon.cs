/*
 * Dragon picker scene. Back and Next step an index through the dragon array and hide the current
 * dragon. After a short delay a coroutine shows the new one. The end buttons are hidden at either
 * end of the array. Exit stores the spa play type and the chosen index, then loads the Home scene.
 */
using System.Collections;
using UnityEngine;

public class ChooseDragon : MonoBehaviour
{

    public GameObject effectSpawn;

    public GameObject[] dragon;
    /// <summary>
    /// Starts at 0, so the first dragon in the array is the initial choice.
    /// </summary>
    private int dragonCurrent;

    public GameObject btnNext, btnBack;

    //sound
    private ManagerData managerData;
    private ManagerMusic managerMusic;

    private AudioSource[] audios;

    // Use this for initialization
    void Start()
    {
        managerData = ManagerData.Instance;
        managerMusic = ManagerMusic.Instance;

        audios = gameObject.GetComponents<AudioSource>();
    }

    public void Back()
    {
        // At index 0 nothing changes, but the buttons are still refreshed and the click still
        // plays.
        if (dragonCurrent > 0)
        {
            // effectSpawn is instantiated with no parent or position, using its prefab's own
            // placement.
            Instantiate(effectSpawn);
            dragon[dragonCurrent].SetActive(false);
            dragonCurrent--;
            StartCoroutine(SpawnDragon(dragon[dragonCurrent]));
        }

        if (dragonCurrent == 0)
        {
            btnBack.SetActive(false);
        }

        btnNext.SetActive(true);


        if (managerMusic.GetSound())
        {
            audios[0].Play();
        }
    }

    public void Next()
    {
        if (dragonCurrent < dragon.Length - 1)
        {
            Instantiate(effectSpawn);
            dragon[dragonCurrent].SetActive(false);
            dragonCurrent++;
            StartCoroutine(SpawnDragon(dragon[dragonCurrent]));
        }


        // Next is hidden at the last dragon, as Back is at the first.
        if (dragonCurrent == dragon.Length - 1)
        {
            btnNext.SetActive(false);
        }


        btnBack.SetActive(true);

        if (managerMusic.GetSound())
        {
            GetComponent<AudioSource>().Play();
        }
    }

    private IEnumerator SpawnDragon(GameObject dragonSpawn)
    {
        // Waiting 0.15 s lets the spawn effect play before the dragon appears.
        yield return new WaitForSeconds(0.15f);
        // A quicker second tap has moved on, so only the current dragon is shown.
        dragonSpawn.SetActive(dragonSpawn == dragon[dragonCurrent]);

        if (managerMusic.GetSound())
        {
            audios[1].Play();
        }
    }


    public void Exit()
    {
        if (managerMusic.GetSound())
        {
            GetComponent<AudioSource>().Play();
        }

        managerData.SetTypePlay(TypePlay.Spa);
        // The index is cast straight to the enum, so the array order must match the enum's value
        // order.
        managerData.SetDragonSelected((TypeDragonSelected)dragonCurrent);
        StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 0.7f));

        MyAdvertisement.ShowFullNormal();
    }
}
