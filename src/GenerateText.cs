/*
 * Floating text that moves upward at speed units per second and destroys its own GameObject
 * lifeTime seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenerateText : MonoBehaviour {
    private GameController gc;
    public float lifeTime;
    public float speed;
    private Text text;
    
    // Use this for initialization
    void Start() {
        Init();
	// Invoke finds DeleteText by its name, so renaming that method stops the timed removal.
	Invoke("DeleteText", lifeTime);
    }
    
    private void Init() {
        gc = Singleton<GameController>.Instance;
        text = GetComponent<Text>();
    }
    
    void DeleteText() {
        Destroy(gameObject);
    }
    
    // Update is called once per frame
    void Update() {
        transform.Translate(Vector3.up * speed * Time.deltaTime);
    }
}
