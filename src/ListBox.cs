using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the dress-up boxes; it shows the item of the current part at its content id.
/// </summary>
public class ListBox : MonoBehaviour
{
	public int contentID;
	public ListBank listBank;

	public void ChangeSprite(Body body)
	{
		// Hair and Swing keep two sprites an item, so the box shows the first of the pair.
		int index = (body == Body.Hair || body == Body.Swing) ? contentID * 2 : contentID;
		GetComponent<Image>().sprite = listBank.GetItemDragon(body, index);
	}

	public int getCurrentContentID()
	{
		return contentID;
	}
}
