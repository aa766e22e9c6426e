/*
 * Spins the mode chooser around z each frame while turning each child back by the same amount, so
 * the children orbit the center but stay upright. It can also play its appear sound when sound is
 * on.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotateChoose : MonoBehaviour {
    Transform tranParent;
    Transform[] tranChild;
    AudioSource audioAppear;

	void Start () {
        tranParent = gameObject.transform;
        audioAppear = gameObject.GetComponent<AudioSource>();
        tranChild = new Transform[tranParent.childCount];
        for (int i = 0; i < tranParent.childCount; i ++)
        {
            tranChild[i] = tranParent.GetChild(i);
        }
    }

    private void Update()
    {
        // Applied once per frame and not scaled by time.
        transform.Rotate(ConstantShow.ROTATE_CHOOSE_MODE);
        for (int i = 0; i < tranChild.Length; i++)
        {
            tranChild[i].Rotate(-ConstantShow.ROTATE_CHOOSE_MODE);
        }
    }

    public void TriggerPlaySound()
    {
        if (ManagerMusic.Instance.GetSound())
        {
            audioAppear.Play();
        }
    }
}
