using UnityEngine;

/// <summary>
/// The dress-up sprites: one ItemDragon per Body value, in enum order.
/// </summary>
public class ListBank : MonoBehaviour
{
	public ItemDragon[] itemDragons;

	public Sprite GetItemDragon(Body body, int index)
	{
		return itemDragons[(int)body].item[index];
	}
}
