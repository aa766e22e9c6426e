/*
 * Fades every child sprite's alpha in steps driven by one shared level, 255 at start, shown as
 * level/255. BlurContinue removes a fixed block of steps over a given time. I_BlurOther keeps
 * fading until BlurSoapEnd clears its flag.
 */
using System.Collections;
using UnityEngine;

public class DirtyController : MonoBehaviour
{
    private SpriteRenderer[] spriteDirties;
    private int levelDirty;

    private bool isBlurOther;

    // Use this for initialization
    void Start()
    {
        spriteDirties = gameObject.GetComponentsInChildren<SpriteRenderer>();
        levelDirty = 255;
    }

    public void BlurShower()
    {
        StartCoroutine(BlurContinue(ConstantSpa.TIME_SHOWER));
    }

    private IEnumerator BlurContinue(float timeOperation)
    {

        // The loop keeps going while the level is at least 51 below its start, so it runs 52
        // steps. From 255 it ends at 203, an alpha of about 0.8.
        float dirtyAfterMinus = levelDirty - 51;

        while (levelDirty >= dirtyAfterMinus)
        {
            // Each step waits timeOperation/51. For the 15 s shower this is about 0.29 s, so about
            // 15.3 s in total.
            yield return new WaitForSeconds(timeOperation / 51f);
            levelDirty--;
            for (int i = 0; i < spriteDirties.Length; i++)
            {
                spriteDirties[i].color = new Color(1, 1, 1, levelDirty / 255f);
            }
        }
    }

    public void BlurOtherStart(Items item)
    {
        if (item == Items.Soap)
        {
            StartCoroutine(I_BlurOther(ConstantSpa.TIME_SOAP));
        }
        else
        {
            StartCoroutine(I_BlurOther(ConstantSpa.TIME_PERFUME_AND_SHOWER_GEL));
        }
    }

    public void BlurSoapEnd()
    {
        isBlurOther = false;
    }

    public void BlurShowerGel()
    {
        StartCoroutine(BlurContinue(ConstantSpa.TIME_PERFUME_AND_SHOWER_GEL));
    }

    private IEnumerator I_BlurOther(float timeOperation)
    {
        isBlurOther = true;
        // The flag is checked only after a wait and a step, so one more step can follow a
        // BlurSoapEnd call. Starting a new run sets the flag again, which cancels an earlier
        // BlurSoapEnd.
        while (isBlurOther)
        {
            yield return new WaitForSeconds(timeOperation / 51f);
            levelDirty--;
            for (int i = 0; i < spriteDirties.Length; i++)
            {
                spriteDirties[i].color = new Color(1, 1, 1, levelDirty / 255f);
            }
        }
    }
}
