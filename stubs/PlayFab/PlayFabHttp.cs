// Stands in for the PlayFab SDK's PlayFab.Internal.PlayFabHttp: the behaviour whose Update hands
// the service's answers to the callbacks, a frame after the call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab.Internal
{
    internal class PlayFabHttp : MonoBehaviour
    {
        private static PlayFabHttp _pump;
        private static readonly List<KeyValuePair<float, Action>> _answers = new List<KeyValuePair<float, Action>>();

        internal static void Send(Action answer)
        {
            if (_pump == null)
            {
                GameObject go = new GameObject("PlayFabHttp");
                DontDestroyOnLoad(go);
                _pump = go.AddComponent<PlayFabHttp>();
            }
            _answers.Add(new KeyValuePair<float, Action>(Time.unscaledTime, answer));
        }

        private void Update()
        {
            // Only answers sent in an earlier frame; callbacks may send new ones.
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
