/*
 * Links a collider object back to the Building it belongs to.
 */
using UnityEngine;

public class RocketCollider : MonoBehaviour {
	public Building building;
}
