// Stand-in for UnityEngine.Events: UnityEvent with its saved (persistent) calls and the listeners added in code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    internal class PersistentCall
    {
        public Object target;
        public string method;
        public object argument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<PersistentCall> persistent = new List<PersistentCall>();
        [NonSerialized]
        internal List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        protected void Call(object arg)
        {
            foreach (PersistentCall call in persistent.ToArray())
            {
                if (call.target)
                {
                    Runtime.SendMessage(call.target, call.method, call.argument ?? arg);
                }
            }
            foreach (Delegate d in listeners.ToArray())
            {
                try
                {
                    // A listener that throws is logged and the rest still run. In Unity the
                    // exception leaves Invoke.
                    d.DynamicInvoke(d.Method.GetParameters().Length == 0 ? null : new[] { arg });
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            Call(null);
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            Call(arg0);
        }
    }
}
