/*
 * Copies a Transform's direct children, in sibling order, into a new array; grandchildren are left
 * out.
 */
using UnityEngine;
using System.Collections.Generic;

public static class TransformExtensions {
	public static Transform[] GetChildren(this Transform transform) {
		var list = new List<Transform> ();
		foreach (Transform child in transform) {
			list.Add (child);
		}
		return list.ToArray ();
	}
}
