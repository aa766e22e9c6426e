/*
 * Six dragon actions, so an unset field defaults to Running, value zero.
 */
using UnityEngine;

public enum TypeActDragon {
	Running,
	Jumping,
	Idle,
	Fire,
	Water,
	Sing
}
