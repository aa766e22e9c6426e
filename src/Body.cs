/*
 * Enumerates seven Body values, numbered zero through six in declared order.
 */
using UnityEngine;

public enum Body {
	Anklet,
	Hair,
	Jewelry,
	Necklace,
	Shirt,
	Skirt,
	Swing
}
