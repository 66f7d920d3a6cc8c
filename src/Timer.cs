using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level clock on the object "Timer": init, called when a level loads, restarts it from the
/// GameManager's time limit; it counts down to zero in game time and shows the whole seconds left
/// on its Text.
/// </summary>
public class Timer : MonoBehaviour
{
    float timeLeft;

    public void init()
    {
        timeLeft = GameObject.Find("GameManager").GetComponent<GameManager>().time;
    }

    void Update()
    {
        timeLeft = Mathf.Max(0f, timeLeft - Time.deltaTime);
        GetComponent<Text>().text = ((int)System.Math.Ceiling(timeLeft)).ToString();
    }
}
