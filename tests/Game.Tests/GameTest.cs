// The base of the tests: one engine per process, so tests run one at a time, each on a fresh save folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA", dataPath);
    }

    // The mine started on a saved game past the tutorial with the privacy agreed, as edit leaves it.
    protected static Host Mine(Action<GameState, List<PlanetInfo>> edit)
    {
        GameState state = new GameState { tutorialStep = GameController.TutorialStep.Done };
        List<PlanetInfo> planets = JsonHelper.FromJson<PlanetInfo>(Resources.Load<TextAsset>("Planets").text).ToList();
        edit(state, planets);
        PersistancePays.Save(state, planets);
        PersistancePays.SavePlatformUtils(new PlatformUtilItems { showedPrivacy = true });
        Host host = new Host(Scenes.Mine);
        host.Execute("frames 3");
        return host;
    }

    public void Dispose()
    {
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
