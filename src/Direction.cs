/*
 * Defines seven named axis combinations, from single axes to all three.
 */
using UnityEngine;

public enum Direction
{
	XY,
	Y,
	Z,
	X,
	YZ,
	XZ,
	XYZ
}
