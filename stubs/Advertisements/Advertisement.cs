// Stands in for Unity Ads (UnityEngine.Advertisements): an ad "shows" and ends with the result the
// host was told (EngineHost.AdResult), reported through ShowOptions.resultCallback a frame later.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId = null)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = ShowResult.Failed;
            if (initialized && EngineHost.AdResult == "finished")
                result = ShowResult.Finished;
            else if (initialized && EngineHost.AdResult == "skipped")
                result = ShowResult.Skipped;
            Console.WriteLine("[ads] show " + placementId + " -> " + result.ToString().ToLowerInvariant());
            if (showOptions != null && showOptions.resultCallback != null)
                AdPlayer.Finish(() => showOptions.resultCallback(result));
        }
    }

    // The ad's player: the result is reported in its Update, a frame after Show.
    internal class AdPlayer : MonoBehaviour
    {
        private static AdPlayer _player;
        private static readonly List<KeyValuePair<float, Action>> _ends = new List<KeyValuePair<float, Action>>();

        internal static void Finish(Action end)
        {
            if (_player == null)
            {
                GameObject go = new GameObject("UnityAds");
                DontDestroyOnLoad(go);
                _player = go.AddComponent<AdPlayer>();
            }
            _ends.Add(new KeyValuePair<float, Action>(Time.unscaledTime, end));
        }

        private void Update()
        {
            int due = 0;
            while (due < _ends.Count && _ends[due].Key < Time.unscaledTime)
                due++;
            List<KeyValuePair<float, Action>> ready = _ends.GetRange(0, due);
            _ends.RemoveRange(0, due);
            foreach (KeyValuePair<float, Action> end in ready)
                end.Value();
        }
    }
}
