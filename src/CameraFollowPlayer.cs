using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour {

	public Transform follow;
	public float offsetX;
	public float offsetY;
	public float smoothing = 5;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Covers smoothing × deltaTime of the remaining distance per frame, e.g. 5 × 0.016 = 8% at
		// 60 fps; z stays at -10.
		transform.position = Vector3.Lerp (transform.position, new Vector3 (follow.position.x + offsetX, follow.position.y + offsetY, -10), smoothing * Time.deltaTime);
	}
}
