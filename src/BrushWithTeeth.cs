/*
 * Runs the foam particles while this collider overlaps an object tagged Mouse. Entering starts
 * them looping; leaving turns looping off, so the current cycle plays out.
 */
using UnityEngine;

public class BrushWithTeeth : MonoBehaviour
{
    public GameObject effectFoam;
    private ParticleSystem particleBrush;

	// Start is called before the first frame update
	void Start()
    {
        particleBrush = effectFoam.GetComponent<ParticleSystem>();
    }

	private void OnTriggerEnter2D(Collider2D other)
	{
        string tag = other.gameObject.tag;
        if(tag == "Mouse")
        {
            particleBrush.loop = true;
            particleBrush.Play();
        }
	}

	private void OnTriggerExit2D(Collider2D other)
	{
        string tag = other.gameObject.tag;
        if (tag == "Mouse")
        {
            particleBrush.loop = false;
        }
    }
}
