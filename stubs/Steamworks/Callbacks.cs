// Stands in for Steamworks.NET's callback dispatch (SteamAPI.RunCallbacks, CallResult<T>, Callback<T>):
// async calls of the in-process Steam client finish as jobs run by RunCallbacks, which delivers their results.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static void RunCallbacks()
        {
            CallbackDispatcher.RunFrame();
        }
    }

    public abstract class CallResult
    {
        internal abstract void Dispatch(object result);
    }

    public abstract class Callback
    {
        internal abstract void Dispatch(object result);
    }

    public sealed class CallResult<T> : CallResult
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        private APIDispatchDelegate m_Func;
        private SteamAPICall_t m_hAPICall;

        public static CallResult<T> Create(APIDispatchDelegate func)
        {
            CallResult<T> callResult = new CallResult<T>();
            callResult.m_Func = func;
            return callResult;
        }

        // Waits for this call's result; a call set earlier is no longer waited for.
        public void Set(SteamAPICall_t hAPICall)
        {
            CallbackDispatcher.Unregister(m_hAPICall.m_SteamAPICall, this);
            m_hAPICall = hAPICall;
            CallbackDispatcher.Register(hAPICall.m_SteamAPICall, this);
        }

        internal override void Dispatch(object result)
        {
            m_hAPICall = default(SteamAPICall_t);
            if (result is T)
            {
                m_Func((T)result, false);
            }
        }
    }

    public sealed class Callback<T> : Callback
    {
        public delegate void DispatchDelegate(T param);

        private DispatchDelegate m_Func;

        public static Callback<T> Create(DispatchDelegate func)
        {
            Callback<T> callback = new Callback<T>();
            callback.m_Func = func;
            CallbackDispatcher.Register(callback);
            return callback;
        }

        internal override void Dispatch(object result)
        {
            if (result is T)
            {
                m_Func((T)result);
            }
        }
    }

    internal static class CallbackDispatcher
    {
        // Work of the client: step runs once per RunCallbacks and returns the result when done, else null.
        private sealed class Job
        {
            public ulong call; // 0: a broadcast for Callback<T>
            public Func<object> step;
        }

        private static ulong s_lastCall;
        private static readonly List<Job> s_jobs = new List<Job>();
        private static readonly Dictionary<ulong, CallResult> s_callResults = new Dictionary<ulong, CallResult>();
        private static readonly List<Callback> s_callbacks = new List<Callback>();

        // Starts an async call whose result goes to the CallResult set with the returned handle.
        internal static SteamAPICall_t Call(Func<object> step)
        {
            s_jobs.Add(new Job { call = ++s_lastCall, step = step });
            return new SteamAPICall_t(s_lastCall);
        }

        // Posts a callback for every registered Callback<T> of its type.
        internal static void Post(Func<object> step)
        {
            s_jobs.Add(new Job { step = step });
        }

        internal static void Register(ulong call, CallResult callResult)
        {
            if (call != 0)
            {
                s_callResults[call] = callResult;
            }
        }

        internal static void Unregister(ulong call, CallResult callResult)
        {
            CallResult current;
            if (s_callResults.TryGetValue(call, out current) && current == callResult)
            {
                s_callResults.Remove(call);
            }
        }

        internal static void Register(Callback callback)
        {
            s_callbacks.Add(callback);
        }

        // Jobs started by handlers during this run wait for the next one.
        internal static void RunFrame()
        {
            foreach (Job job in s_jobs.ToArray())
            {
                object result = job.step();
                if (result == null)
                {
                    continue;
                }
                s_jobs.Remove(job);
                CallResult callResult;
                if (job.call == 0)
                {
                    foreach (Callback callback in s_callbacks.ToArray())
                    {
                        callback.Dispatch(result);
                    }
                }
                else if (s_callResults.TryGetValue(job.call, out callResult))
                {
                    // A finished call nobody waits for is dropped, as in the real client.
                    s_callResults.Remove(job.call);
                    callResult.Dispatch(result);
                }
            }
        }
    }
}
