// Stands in for Unity Ads (UnityEngine.Advertisements): an ad "shows" and ends with the result the
// host was told (EngineHost.AdResult), reported through ShowOptions.resultCallback a frame later.
using System;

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

        static Advertisement()
        {
            EngineHost.NewProgram += () => initialized = false;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        /// <summary>
        /// IsReady ignores placementId and is true as soon as Initialize has run, whereas Unity Ads
        /// reports whether an ad for that placement is loaded.
        /// </summary>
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
                ServiceAnswers.Send(() => showOptions.resultCallback(result));
        }
    }
}
