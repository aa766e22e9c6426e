using UnityEngine;

/// <summary>
/// Dragon minigame component with no behaviour yet.
/// </summary>
public class ClotherDragon : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
