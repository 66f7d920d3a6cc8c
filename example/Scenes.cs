// The scenes the host can start: each builds its objects, components and Inspector values in code.
using UnityEngine;

public static partial class Scenes
{
    public const string Empty = "empty";

    public static void Register()
    {
        EngineHost.RegisterScene(Empty, () => { });
        EngineHost.RegisterScene(Platformer, BuildPlatformer);
        EngineHost.RegisterScene(Studio, BuildStudio);
        EngineHost.RegisterScene(Mine, BuildMine);
        EngineHost.RegisterScene(Loader, BuildLoader);
    }
}
