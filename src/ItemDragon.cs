/*
 * Holds a sprite array for one dragon item, set in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class ItemDragon : MonoBehaviour {
	public Sprite[] item;
}
