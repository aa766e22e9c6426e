/*
 * Five play types, so an unset value defaults to Home, value zero.
 */
using UnityEngine;

public enum TypePlay
{
	Home,
	Spa,
	Dentist,
	DressUp,
	Show
}
