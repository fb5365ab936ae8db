/*
 * Two serializable enums with fixed integer values: eight screen anchor positions, and eight
 * element types an array can hold.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

[Serializable]
public enum AlignmentScreenpoint
{
	TopLeft = 0,
	TopMiddle = 1,
	TopRight = 2,
	LeftMiddle = 3,
	RightMiddle = 4,
	BottomLeft = 5,
	BottomMiddle = 6,
	BottomRight = 7,
}

[Serializable]
public enum ArrayType
{
	Float = 0,
	Int32 = 1,
	Bool = 2,
	String = 3,
	Vector2 = 4,
	Vector3 = 5,
	Quaternion = 6,
	Color = 7,
}
