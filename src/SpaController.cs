/*
 * Runs the spa step sequence. Start shows the dragon index chosen in ManagerData and calls
 * ChangeItem for the first step, and the tools call ChangeItem again when they finish. Each call
 * flickers one item chosen by indexItem and then increments it; the tenth call also shows
 * soBeautiful, starts loading Home and sets the play type to Dentist.
 */
using UnityEngine;

public class SpaController : MonoBehaviour {
    public GameObject[] items;
    public GameObject[] dragon;
    private int indexItem;
    private int typeDragon;
    public GameObject soBeautiful;
	
	void Start () {
        ActiveDragon();
        ChangeItem();
    }

    /// <summary>
    /// typeDragon indexes dragon directly, so the stored selection must fit the array.
    /// </summary>
    private void ActiveDragon() {
        typeDragon = ManagerData.Instance.GetDragonSelected();
        dragon[typeDragon].SetActive(true);
    }

    /// <summary>
    /// Mapping: 0 flickers items[0] with the dragon's BoxCollider2D on; 2 flickers items[1] with
    /// its PolygonCollider2D on; 4, 6, 7 and 8 flicker items[2] to items[5]. Indexes 1, 3, 5 and 9
    /// fall to default and flicker the last item, so it recurs between steps.
    /// </summary>
    public void ChangeItem () {
        switch (indexItem) {
            case 0:
                dragon[typeDragon].GetComponent<BoxCollider2D>().enabled = true;
                dragon[typeDragon].GetComponent<PolygonCollider2D>().enabled = false;
                items[0].GetComponent<ISetUpFlicker>().Flicker();
                break;
            case 2:
                dragon[typeDragon].GetComponent<BoxCollider2D>().enabled = false;
                dragon[typeDragon].GetComponent<PolygonCollider2D>().enabled = true;
                items[1].GetComponent<ISetUpFlicker>().Flicker();
                break;
            case 4:
                items[2].GetComponent<ISetUpFlicker>().Flicker();
                break;
            case 6:
                items[3].GetComponent<ISetUpFlicker>().Flicker();
                break;
            case 7:
                items[4].GetComponent<ISetUpFlicker>().Flicker();
                break;
            case 8:
                items[5].GetComponent<ISetUpFlicker>().Flicker();
                break;
            default:
                items[items.Length - 1].GetComponent<ISetUpFlicker>().Flicker();
                break;
        }
        indexItem++;
        // Reached on the call that handles index 9, after that item's Flicker; any later call
        // reaches 11 and skips this block.
        if (indexItem == 10) {
            soBeautiful.SetActive(true);
            MyAdvertisement.ShowFullNormal();
            StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 4f));
            ManagerData.Instance.SetTypePlay(TypePlay.Dentist);
        }
    }

    public void Back () {
        StartCoroutine(LoadSence.GetInstance().LoadSynSence("Home", 0.5f));
        MyAdvertisement.ShowFullNormal();
    }
}
