// Not Unity's: the behaviour in whose Update the service stand-ins (ads, PlayFab, the app store) answer
// each call, a frame after it, as the real services' callbacks come.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal class ServiceAnswers : MonoBehaviour
    {
        private static ServiceAnswers _pump;
        private static readonly List<KeyValuePair<float, Action>> _answers = new List<KeyValuePair<float, Action>>();

        static ServiceAnswers()
        {
            EngineHost.NewProgram += () => _answers.Clear();
        }

        internal static void Send(Action answer)
        {
            if (_pump == null)
            {
                GameObject go = new GameObject("Services");
                DontDestroyOnLoad(go);
                _pump = go.AddComponent<ServiceAnswers>();
            }
            _answers.Add(new KeyValuePair<float, Action>(Time.unscaledTime, answer));
        }

        private void Update()
        {
            // Only answers sent in an earlier frame; an answer may send new ones.
            int due = 0;
            while (due < _answers.Count && _answers[due].Key < Time.unscaledTime)
                due++;
            List<KeyValuePair<float, Action>> ready = _answers.GetRange(0, due);
            _answers.RemoveRange(0, due);
            foreach (KeyValuePair<float, Action> answer in ready)
                answer.Value();
        }
    }
}
