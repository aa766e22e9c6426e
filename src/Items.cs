/*
 * Seven Items values, from Comb as zero through Shower as six.
 */
using UnityEngine;

public enum Items
{
	Comb,
	Soap,
	ShowerGel,
	Emergency,
	Perfume,
	Dryer,
	Shower
}
