/*
 * Shows the current item's progress as the fill of an Image. MinusTime sets the fill to current
 * over maximum and ignores further calls once the bar is full. When the bar fills, it plays
 * effectFullTimeline, or if none is set, shows the thanks screen. Five seconds later it opens mode
 * selection, or loads the Home scene once ShowController.numberModeChoose is 4 or more.
 * ResetTimeLine empties the bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timeline : MonoBehaviour
{
    private Image iTimeline;
    private Animator animTimeline;
    public ParticleSystem effectFullTimeline;

    public GameObject thanks;
    public Animator animChooseMode;

    // Start is called before the first frame update
    void Start()
    {
        iTimeline = gameObject.GetComponent<Image>();
    }

    public void MinusTime(float timeCurrent, float timeMax)
    {
        if(iTimeline.fillAmount == 1f)
        {
            return;
        }

        // Image clamps fillAmount to the range 0 to 1, so a time beyond the maximum still reads as
        // full.
        iTimeline.fillAmount = timeCurrent / timeMax;

        if(iTimeline.fillAmount == 1f)
        {
            if (effectFullTimeline != null)
            {
                effectFullTimeline.Play();
            }
            else
            {
                StartCoroutine(OpenChooseItem());
            }  
        }
    }

    public void ResetTimeLine()
    {
        iTimeline.fillAmount = 0f;
    }

    IEnumerator OpenChooseItem()
    {
        thanks.SetActive(true);
        thanks.GetComponent<Thanks>().AppearThanks();
        yield return new WaitForSeconds(5f);
        if (ShowController.numberModeChoose < 4)
        {
            animChooseMode.Play("In");
        }
        else
        {
            ManagerData.Instance.SetTypePlay(TypePlay.Home);
            StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 1.1f));
            MyAdvertisement.ShowFullNormal();
        } 
    }
}
