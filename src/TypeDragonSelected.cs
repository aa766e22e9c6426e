/*
 * Nine dragon colour choices, so an unset field defaults to Yellow, value zero.
 */
using UnityEngine;

public enum TypeDragonSelected {
	Yellow,
	Pink,
	Orange,
	Violet,
	Purple,
	Gray,
	Green,
	Blue1,
	Blue2
}
