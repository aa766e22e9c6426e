/*
 * Fades a water sprite in from transparent, about 0.01 alpha every 0.2 s or roughly 20 s in all.
 * It then sinks slowly with a gravity scale of 0.1 and is destroyed 8 s later. Touching an object
 * tagged SweatCloth destroys it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Water : MonoBehaviour
{
    private SpriteRenderer spriteWater;

	// Start is called before the first frame update
	void Start()
    {
        spriteWater = gameObject.GetComponent<SpriteRenderer>();
        StartCoroutine(BlurWater());
    }

    private IEnumerator BlurWater()
    {
        float alpha = 0f;

        while (alpha < 1f)
        {
            alpha += 0.01f;
            yield return new WaitForSeconds(0.2f);
            spriteWater.color = new Color(1, 1, 1, alpha);
        }

        GetComponent<Rigidbody2D>().gravityScale = 0.1f;

        yield return new WaitForSeconds(8f);
        Destroy(gameObject);
    }

	private void OnTriggerEnter2D(Collider2D other)
	{
        if(other.gameObject.tag == "SweatCloth")
        {
            Destroy(gameObject);
        }
	}
}
