/*
 * Four ModePlay values, Sing, Fire, Water and Jump, valued zero through three.
 */
using UnityEngine;

public enum ModePlay
{
	Sing,
	Fire,
	Water,
	Jump
}
