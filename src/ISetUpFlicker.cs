/*
 * A contract whose implementers supply one parameterless Flicker method returning nothing.
 */
using UnityEngine;

public interface ISetUpFlicker
{
	void Flicker ();
}
