// Stands in for the PlayFab SDK's PlayFab.Internal.SingletonMonoBehaviour<T> (base of AudioManager).
using UnityEngine;

namespace PlayFab.Internal
{
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
    {
        private static T _instance;

        // Found on first use: subclasses (AudioManager) declare their own Awake, so none runs here.
        public static T instance
        {
            get
            {
                if (_instance == null)
                    _instance = FindObjectOfType<T>();
                return _instance;
            }
        }
    }
}
