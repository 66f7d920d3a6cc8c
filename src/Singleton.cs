using UnityEngine;

/// <summary>
/// Base of a scene-wide component: Instance is the one T in the scene, found on first use (and
/// found again after it is destroyed, as when a scene reloads).
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
