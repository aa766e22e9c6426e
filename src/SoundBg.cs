using UnityEngine;

public class SoundBg : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Keeps this object alive across scene loads so the background sound carries on.
        DontDestroyOnLoad(gameObject);
    }
}
