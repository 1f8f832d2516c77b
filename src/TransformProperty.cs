/*
 * Names the three transform properties a caller can choose between.
 */
using UnityEngine;

public enum TransformProperty
{
	SCALE,
	POSITION,
	ROTATION
}
