using UnityEngine;

/// <summary>
/// Shows the items to burn one after another and counts them.
/// </summary>
public class Fire : MonoBehaviour {

    public Animator[] itemToFire;
    int itemCurrent;

    public TxtNumber txtNumber;

    public Hand2 hand;

    // Use this for initialization
    void Start () {
        hand.EnableGameObject(0);
        ChangeItem();
	}

    public void ChangeItem()
    {
        // Fires on the second call, after the first item is burnt, to hide the hint.
        if (itemCurrent == 1)
        {
            hand.DisableGameobject();
        }

        if (itemCurrent > 0)
        {
            itemToFire[itemCurrent - 1].Play("Out");
        }
		if (itemCurrent < itemToFire.Length) {
			itemToFire [itemCurrent].Play ("In");   
		}
		// Stops at Length, so later calls only play "Out" on the last item, already gone.
		if (itemCurrent < itemToFire.Length) {
			itemCurrent++;
		}
        
    }

    public void ChangeNumberItemBeBurnt()
    {
        // itemCurrent is already one past the shown item, so it equals the number burnt.
        txtNumber.ChangeNumber(itemCurrent, ConstantShow.NUMBER_ITEM_FIRE);
    }
}
