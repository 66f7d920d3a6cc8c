// Stand-in for Rewired (namespace Rewired): a player's actions read the controller state the host
// sets through EngineHost (an action name is the pad button or axis name).
using UnityEngine;

namespace Rewired
{
    public static class ReInput
    {
        public static PlayerHelper players { get; } = new PlayerHelper();

        public sealed class PlayerHelper
        {
            private readonly Player player = new Player();

            // The host has one controller, so every player id reads it.
            public Player GetPlayer(int playerId)
            {
                return player;
            }
        }
    }

    public class Player
    {
        public float GetAxis(string actionName)
        {
            return EngineHost.Axis(actionName);
        }

        public bool GetButton(string actionName)
        {
            return EngineHost.PadButton(actionName);
        }

        public bool GetButtonDown(string actionName)
        {
            return EngineHost.PadButtonDown(actionName);
        }

        public bool GetAnyButtonDown()
        {
            return EngineHost.AnyPadButtonDown();
        }
    }
}
