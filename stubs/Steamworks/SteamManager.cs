// Stands in for Steamworks.NET's helper script SteamManager (global namespace): the in-process Steam client
// is always running, so Initialized is true once the one SteamManager has woken; a second one is destroyed.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    private static SteamManager s_instance;

    public static bool Initialized
    {
        get { return s_instance != null; }
    }

    private void Awake()
    {
        if (s_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        s_instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
