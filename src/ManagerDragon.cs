using UnityEngine;

/// <summary>
/// Sits on each dragon; items holds one part object per Body value, in enum order.
/// </summary>
public class ManagerDragon : MonoBehaviour
{
	public GameObject[] items;

	public void EnableItem(Body body)
	{
		items[(int)body].SetActive(true);
	}

	/// <summary>
	/// Hair and Swing have two SpriteRenderers and take both sprites; the other parts take the
	/// first.
	/// </summary>
	public void ChangeItem(Body body, Sprite[] sprite)
	{
		SpriteRenderer[] spriteItems = items[(int)body].GetComponentsInChildren<SpriteRenderer>();
		for (int i = 0; i < spriteItems.Length; i++)
		{
			spriteItems[i].sprite = sprite[i];
		}
	}
}
