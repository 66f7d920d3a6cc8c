using UnityEngine;

public class ApplicationService : MonoBehaviour, IService
{
    public delegate void PauseDelegate(bool paused);

    public event PauseDelegate PauseEvent;

    public bool IsAppPaused { get; private set; } = false;
    
    public bool IsIos
    {
    get
    {
      #if UNITY_IOS
        return true;
      #else
        return false;
      #endif
    }
  }
    
    public SystemLanguage Language => Application.systemLanguage;
    public bool IsEditor => Application.isEditor;

    public void Initialize()
    {
        Application.targetFrameRate = 60;
        // Facade keeps its services for the whole run, so this one outlives scene loads too.
        DontDestroyOnLoad(gameObject);
    }
    
    public void Clear()
    {
        
    }

    // ########### PRIVATE ###########

    private void OnApplicationPause(bool pauseStatus)
    {
        IsAppPaused = pauseStatus;
        if (PauseEvent != null) PauseEvent.Invoke(pauseStatus);
    }

    // ########### STATIC ###########

    public static ApplicationService Create()
    {
        return new GameObject("ApplicationService")
          .AddComponent<ApplicationService>();
    }
}
