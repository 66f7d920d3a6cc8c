using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level clock on the object "Timer": init, called when a level loads, restarts it from the
/// GameManager's time limit; it counts down to zero in game time and shows the whole seconds left
/// on its Text.
/// </summary>
public class Timer : MonoBehaviour
{
    public float timeLeft;
    bool running;

    public void init()
    {
        timeLeft = GameObject.Find("GameManager").GetComponent<GameManager>().time;
        running = true;
    }

    void Update()
    {
        if (!running)
        {
            return;
        }
        timeLeft = Mathf.Max(0f, timeLeft - Time.deltaTime);
        running = timeLeft > 0f;
        GetComponent<Text>().text = ((int)System.Math.Ceiling(timeLeft)).ToString();
    }
}
