using UnityEngine;

/// <summary>
/// Spins the object at a constant rate independent of frame rate.
/// </summary>
public class RotationBG : MonoBehaviour {

    /// <summary>
    /// Degrees per second; negative values reverse the direction.
    /// </summary>
    public float turnSpeed = 5.0f;		// The speed of turn
    public bool aroundPoint = false;
    

    // Update is called once per frame
    void Update () {
        
        if (aroundPoint) {
            transform.Rotate (Vector3.up, turnSpeed * Time.deltaTime);	// rotate around point
        }
        else {
            transform.Rotate (Vector3.forward, turnSpeed * Time.deltaTime);  // rotate self
        }
    }
}
