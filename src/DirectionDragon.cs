/*
 * Two directions, with Left equal to zero and Right to one.
 */
using UnityEngine;

public enum DirectionDragon {
	Left,
	Right,
}
