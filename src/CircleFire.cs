/*
 * Handles taps on the jump button. Each allowed tap counts a jump, updates the counter text,
 * invokes the shared jump delegate and plays a sound, up to ConstantShow.NUMBER_JUMP jumps.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircleFire : MonoBehaviour {

    /// <summary>
    /// Shared with DragonShow, which sets it true when the dragon reaches a side bound; a tap
    /// clears it, so only one jump is allowed per landing.
    /// </summary>
    public static bool canJump;
    public TxtNumber txtNumber;
    int numberJump;

    public Hand2 hand;

    ManagerMusic managerMusic;
    AudioSource[] audios;

    // Use this for initialization
    void Start () {
        managerMusic = ManagerMusic.Instance;
        audios = gameObject.GetComponents<AudioSource>();

        hand.EnableGameObject(1);
	}

    void OnMouseDown()
    {
        if (canJump)
        {
            if (numberJump < ConstantShow.NUMBER_JUMP)
            {
                canJump = false;
                numberJump++;
                txtNumber.ChangeNumber(numberJump, ConstantShow.NUMBER_JUMP);
                ManagerDelegate.jump();
                if (managerMusic.GetSound())
                {
                    audios[1].Play();
                }

                if (numberJump == 1)
                {
                    hand.DisableGameobject();
                }
            }
        }
    }
}
