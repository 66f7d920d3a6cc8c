/*
 * Shows a loading screen while another scene loads in the background. Start sets the orientation
 * flag shared through GameController.LANDSCAPE, shows the matching background, then starts
 * LoadNewScene, which holds activation until progress reaches 0.9 and then lets the scene switch.
 * Update runs separately every frame. On a 0.02 second real-time tick it advances the progress bar
 * and the animated dots, and reads the async handle once the coroutine has set it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using ProgressBar;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {

    private bool loadScene = false;    
    public int scene;
    public ProgressBarBehaviour progressBar;
    public Text text;
    public GameObject logo;
    public GameObject bg;
    public GameObject bgLandscape;
    
    private AsyncOperation async = null;

    void Start () {
        // Other orientations, such as face up or unknown, leave the existing LANDSCAPE value
        // unchanged.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft ||
            Input.deviceOrientation == DeviceOrientation.LandscapeRight)
        {
            GameController.LANDSCAPE = true;
        }
        else if (Input.deviceOrientation == DeviceOrientation.Portrait)
        {
            GameController.LANDSCAPE = false;
        }
        
        if (GameController.LANDSCAPE)
        {
            bgLandscape.SetActive(true);
            bg.SetActive(false);
        }
        else
        {
            bgLandscape.SetActive(false);
            bg.SetActive(true);
        }
        
        StartCoroutine(LoadNewScene());
    }

    IEnumerator LoadNewScene() {

        async = SceneManager.LoadSceneAsync(scene);
        async.allowSceneActivation = false;

        // While activation is held back, Unity stops progress at 0.9 and isDone stays false, so
        // the loop ends through the break.
        while (!async.isDone) {
            if (async.progress >= 0.9f)
            {
                break;
            }
            yield return null;
        }

        async.allowSceneActivation = true;
        yield return async;
    }

    private float lastTime;
    private float lastPct = 1.0f;
    private int loadingTick;
    
    private void Update() {
        float pct = 0f;
        if (async != null) {
            pct = async.progress * 100;
        }
        // Real time keeps the tick independent of Time.timeScale.
        if (Time.realtimeSinceStartup - lastTime > 0.02) {
            // While both values are below 80, the shown value rises by one per tick, so from 1 it
            // needs about 79 ticks to reach 80. Otherwise it takes the real value: progress 0.9
            // gives pct 90, and a shown 40 jumps to 90.
            if (pct < 80 && lastPct < 80) {
                lastPct++;
            } else {
                lastPct = pct; 
            }

            progressBar.SetFillerSizeAsPercentage(lastPct, false);

            if (loadingTick == 0) {
                text.text = "Loading.";
            } else if (loadingTick == 1) {
                text.text = "Loading..";                
            } else {
                text.text = "Loading...";
            } 
            
            loadingTick++;
            
            // Wrapping at 3 cycles the text through one, two and three dots.
            if (loadingTick == 3) {
                loadingTick = 0;
            }
            
            lastTime = Time.realtimeSinceStartup;
        } 
        
    }

    public void ActivateScene() {
    }
}
