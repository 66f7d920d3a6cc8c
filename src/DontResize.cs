using UnityEngine;

public class DontResize : MonoBehaviour {
    private Vector2 size;
    private Vector3 position;

    void Awake() {
	size = gameObject.GetComponent<RectTransform> ().sizeDelta;
	position = gameObject.GetComponent<RectTransform> ().position;
    }

    // Update is called once per frame
    void Update() {
	    // Whenever the position or size drifts from its Awake value, both are put back.
	    if(position != gameObject.GetComponent<RectTransform> ().position || size != gameObject.GetComponent<RectTransform> ().sizeDelta){
	    	gameObject.GetComponent<RectTransform> ().sizeDelta = size;
	    	gameObject.GetComponent<RectTransform> ().position = position;
	    }
    }
}
