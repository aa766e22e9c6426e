using UnityEngine;

/// <summary>
/// Trigger handlers for the clamp against the mouth currently do nothing.
/// </summary>
public class ClevisWithTeeth : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

	private void OnTriggerEnter2D(Collider2D other)
	{
        string tag = other.gameObject.tag;

        if(tag == "Mouse")
        {
          
        }
	}

	private void OnTriggerExit2D(Collider2D other)
	{
        if(tag == "Mouse")
        {
           
        }
    }

}
