/*
 * Turns Rewired player 0's Horizontal and Vertical axes into four static direction flags each
 * frame, acting like key repeat. A flag is true on the frame an axis first passes ±0.5, then once
 * more per delay while it stays held. Each direction keeps its own DirectionMonitor state.
 */
using UnityEngine;
using Rewired;

public class ControlManager : MonoBehaviour
{
    Player controllerPlayer;
    public static bool stickLeft;
    public static bool stickRight;
    public static bool stickUp;
    public static bool stickDown;

    DirectionMonitor leftMonitor;
    DirectionMonitor rightMonitor;
    DirectionMonitor upMonitor;
    DirectionMonitor downMonitor;
    /// <summary>
    /// Seconds between repeated true results while a direction is held; it is measured on real
    /// time, so time scale does not affect it.
    /// </summary>
    float delay = 0.5f;

    // Use this for initialization
    void Start()
    {
        controllerPlayer = ReInput.players.GetPlayer(0);

        leftMonitor = new DirectionMonitor();
        rightMonitor = new DirectionMonitor();
        leftMonitor.axis = "Horizontal";
        rightMonitor.axis = "Horizontal";
        downMonitor = new DirectionMonitor();
        upMonitor = new DirectionMonitor();
        downMonitor.axis = "Vertical";
        upMonitor.axis = "Vertical";
    }

    // Update is called once per frame
    void Update()
    {
        stickLeft = checkStick(leftMonitor, -1);
        stickRight = checkStick(rightMonitor, 1);
        // Up is tied to negative Vertical input, so stickUp fires when the axis reads below -0.5.
        stickUp = checkStick(upMonitor, -1);
        stickDown = checkStick(downMonitor, 1);
    }

    bool checkStick(DirectionMonitor monitor, int direction)
    {
        bool temp = false;

        float input = controllerPlayer.GetAxis(monitor.axis);

        if (direction == 1 && input > 0.5f)
        {
            temp = true;
        }
        if (direction == -1 && input < -0.5f)
        {
            temp = true;
        }

        // Dropping back inside ±0.5 clears pressed, so the next push returns true at once.
        if (temp == false)
        {
            monitor.pressed = false;
            return false;
        }

        if (monitor.pressed == false)
        {
            monitor.downAt = Time.realtimeSinceStartup;
            monitor.pressed = true;
            return true;
        }
        else if(monitor.downAt < Time.realtimeSinceStartup - delay)
        {
            // Example: a push at 1.0s gives true, then the first frame past 1.5s does, and the
            // timer restarts from there.
            monitor.downAt = Time.realtimeSinceStartup;
            return true;
        }

        return false;
    }
}

/// <summary>
/// Left and right share an axis but keep separate timers, as do up and down.
/// </summary>
public class DirectionMonitor
{
    public float downAt;
    public bool pressed;
    public string axis;
}
