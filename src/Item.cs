/*
 * Makes a burnable item catch fire once when tapped. It triggers the dragon's fire, shows the
 * flame objects after half a second and updates the counter on the parent Fire. A second later it
 * asks the parent Fire to bring in the next item.
 */
using UnityEngine;
using System.Collections;

public class Item : MonoBehaviour {

    Fire fire;
    public GameObject[] fires;
    bool canTouch = true;

    // Use this for initialization
    void Start () {
	    fire = gameObject.transform.parent.GetComponent<Fire>();
	}

    void OnMouseDown()
    {
        if (canTouch)
        {
            canTouch = false;
            StartCoroutine(EnableFire());
            ManagerDelegate.fire();
        }
    }

    IEnumerator EnableFire()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < fires.Length; i ++)
        {
            fires[i].SetActive(true);
        }
        fire.ChangeNumberItemBeBurnt();
        yield return new WaitForSeconds(1f);
        fire.ChangeItem();
    }
}
