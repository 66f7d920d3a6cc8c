/*
 * Holds one lazily created shared instance that owns the game's five services. Initialize creates
 * them once, gathers them in a list and calls Initialize on each in list order; later calls return
 * early.
 */
using System.Collections.Generic;
using UnityEngine;

public class Facade {

    static Facade instance;

    public static Facade I 
    { 
        get { return instance ?? (instance = new Facade()); }
    }

    public ResourceService Resources { get; private set; }
    public PopupService Popups { get; private set; }
    public EconomyService Economy { get; private set; }
    public DiggerTrumpAudioService Audio { get; private set; }
    public ApplicationService Application { get; private set; }

    bool initialized = false;

    List<IService> services;

    public void Initialize()
    {
        if (initialized)
        {
            return;
        }

        Application = ApplicationService.Create();
        Resources = new ResourceService();
        Popups = new PopupService();
        Economy = new EconomyService();
        Audio = new DiggerTrumpAudioService();

        // Services are initialized in this list order, so Application is initialized last even
        // though it was created first.
        services = new List<IService>
        {
            Resources,
            Popups,
            Economy,
            Audio,
            Application
        };

        InitServices();
       
        // Set only after all five services have initialized. If one of them throws, a later call
        // creates all five again.
        initialized = true;
    }

    void InitServices()
    {  
        services.ForEach(service => service.Initialize());
    }

    void OnServiceInitialized()
    {
        
    }


}
