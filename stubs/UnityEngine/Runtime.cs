// The engine loop of the stand-in: what Unity's player does between the scripts. It keeps the scene's objects,
// sends the message methods in Unity's order, runs frames of 1/60 s, coroutines, Invoke, destroys at the end of
// the frame and loads scenes. Internal: scripts reach it only through Unity's own API, the host through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Runtime
    {
        internal const float FrameTime = 1f / 60f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<string> sceneOrder = new List<string>();
        internal static readonly List<AsyncOperation> loadingScenes = new List<AsyncOperation>();
        internal static bool buildingAsset, loading;
        internal static string sceneName = "", pendingScene;
        static float fixedAccumulator;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        internal static void Register(GameObject go)
        {
            if (!go.isAsset)
            {
                objects.Add(go);
            }
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(o => !o.destroyed).ToList();
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.components.ToList())
                {
                    if (type.IsInstanceOfType(c) && c.IsAlive)
                    {
                        yield return c;
                    }
                }
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToList())
            {
                foreach (GameObject d in Tree(c.gameObject))
                {
                    yield return d;
                }
            }
        }

        // An object parented under a prefab becomes part of that asset.
        internal static void MakeAsset(GameObject go)
        {
            foreach (GameObject d in Tree(go))
            {
                d.isAsset = true;
                objects.Remove(d);
            }
        }

        internal static void ActivateNew(GameObject top)
        {
            if (top.isAsset || loading)
            {
                return;
            }
            foreach (GameObject d in Tree(top).ToList())
            {
                if (d.activeInHierarchy)
                {
                    d.components.ToList().ForEach(Activate);
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (!c.go.isAsset && !loading && c.go.activeInHierarchy)
            {
                Activate(c);
            }
        }

        static void Activate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
            {
                (c as IEngineComponent)?.OnActivate();
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                SendMessage(b, "Awake");
            }
            if (b.IsAlive && b.enabledField && b.go.activeInHierarchy && !b.enableNotified)
            {
                b.enableNotified = true;
                SendMessage(b, "OnEnable");
            }
        }

        static void Deactivate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.enableNotified)
            {
                b.enableNotified = false;
                SendMessage(b, "OnDisable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now || go.isAsset || loading)
            {
                return;
            }
            foreach (GameObject d in Tree(go).ToList())
            {
                if (now != d.activeInHierarchy && now)
                {
                    continue;
                }
                foreach (Component c in d.components.ToList())
                {
                    if (now)
                    {
                        Activate(c);
                    }
                    else
                    {
                        Deactivate(c);
                        StopCoroutines(c as MonoBehaviour, co => true);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour m = b as MonoBehaviour;
            if (b.go == null || b.go.isAsset || loading || !b.go.activeInHierarchy)
            {
                return;
            }
            if (m == null)
            {
                if (b.enabledField)
                {
                    (b as IEngineComponent)?.OnActivate();
                }
                return;
            }
            if (!m.awoken)
            {
                return;
            }
            if (b.enabledField)
            {
                Activate(m);
            }
            else
            {
                Deactivate(m);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                }
                methods[key] = m;
            }
            return m;
        }

        // Calls a message method by name, as Unity does (private ones too); false when there is none.
        internal static bool SendMessage(object target, string name, object arg = null)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null)
            {
                return false;
            }
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour b)
                {
                    StartCoroutine(b, routine, name);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (Exception)
            {
                Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name);
            }
            return true;
        }

        static object Convert(object arg, Type type)
        {
            if (arg is string s && type != typeof(string) && type != typeof(object))
            {
                if (type.IsEnum)
                {
                    return Enum.Parse(type, s);
                }
                // A type with an implicit conversion from a number (ObscuredLong) takes the number.
                MethodInfo from = type.GetMethods().FirstOrDefault(x => x.Name == "op_Implicit" && x.ReturnType == type && x.GetParameters()[0].ParameterType.IsPrimitive);
                if (from != null)
                {
                    return from.Invoke(null, new[] { Convert(s, from.GetParameters()[0].ParameterType) });
                }
                return System.Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            return arg;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.IsAlive || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = name };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                bool more;
                try
                {
                    more = co.routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (!more)
                {
                    co.done = true;
                    return;
                }
                object y = co.routine.Current;
                int frame = Time.frameCount + 1;
                switch (y)
                {
                    case WaitForSeconds w:
                        float at = Time.time + w.seconds;
                        co.ready = () => Time.time >= at;
                        break;
                    case CustomYieldInstruction c:
                        co.ready = () => !c.keepWaiting;
                        break;
                    case IEnumerator nested:
                        Coroutine child = StartCoroutine(co.owner, nested, null);
                        if (child == null || child.done)
                        {
                            continue;
                        }
                        co.ready = () => child.done;
                        break;
                    case Coroutine other:
                        co.ready = () => other.done;
                        break;
                    case AsyncOperation op:
                        co.ready = () => op.isDone;
                        break;
                    default:
                        co.ready = () => Time.frameCount >= frame;
                        break;
                }
                return;
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done)
                {
                    continue;
                }
                if (!co.owner.IsAlive || !co.owner.go.activeInHierarchy)
                {
                    co.done = true;
                }
                else if (co.ready())
                {
                    Advance(co);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time });
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToList())
            {
                if (!invokes.Contains(i) || Time.time < i.time)
                {
                    continue;
                }
                invokes.Remove(i);
                if (i.owner.IsAlive && !SendMessage(i.owner, i.method))
                {
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null))
            {
                destroys.Add(new KeyValuePair<Object, float>(obj, t > 0f ? Time.time + t : float.MinValue));
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = obj as Component;
                if (c != null && c.go != null)
                {
                    Deactivate(c);
                    if (c is MonoBehaviour b && b.awoken)
                    {
                        SendMessage(b, "OnDestroy");
                    }
                    StopCoroutines(c as MonoBehaviour, co => true);
                    c.go.components.Remove(c);
                }
                obj.destroyed = true;
                return;
            }
            List<GameObject> tree = Tree(go).ToList();
            foreach (GameObject d in tree)
            {
                foreach (Component c in d.components.ToList())
                {
                    if (d.activeInHierarchy)
                    {
                        Deactivate(c);
                    }
                }
            }
            foreach (GameObject d in tree)
            {
                foreach (Component c in d.components.ToList())
                {
                    if (c is MonoBehaviour b && b.awoken)
                    {
                        SendMessage(b, "OnDestroy");
                    }
                    StopCoroutines(c as MonoBehaviour, co => true);
                    c.destroyed = true;
                }
            }
            go.transform.parentField?.children.Remove(go.transform);
            foreach (GameObject d in tree)
            {
                d.destroyed = true;
                objects.Remove(d);
            }
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
        }

        static void ForBehaviours(string message)
        {
            foreach (GameObject go in objects.ToList())
            {
                foreach (Component c in go.components.ToList())
                {
                    if (c is MonoBehaviour b && b.started && b.enabledField && b.IsAlive && go.activeInHierarchy)
                    {
                        SendMessage(b, message);
                    }
                }
            }
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (GameObject go in objects.ToList())
                {
                    foreach (Component c in go.components.ToList())
                    {
                        if (c is MonoBehaviour b && b.awoken && !b.started && b.enabledField && b.IsAlive && go.activeInHierarchy)
                        {
                            b.started = any = true;
                            SendMessage(b, "Start");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Unity, which uses the measured time of each frame, every frame here advances Time
        /// by exactly 1/60 s times timeScale. With the default fixedDeltaTime of 0.02, the
        /// accumulator gets about 0.0167 per frame. That gives no FixedUpdate in the first frame
        /// (0.0167 &lt; 0.02) and one in the second, leaving about 0.0133. The result is one
        /// FixedUpdate in most frames, about 50 per 60 frames, always the same for the same frames
        /// run.
        /// </summary>
        internal static void Frame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += FrameTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Input.BeginFrame();
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            float dt = Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForBehaviours("FixedUpdate");
            }
            Time.deltaTime = dt;
            ForBehaviours("Update");
            RunInvokes();
            RunCoroutines();
            ForBehaviours("LateUpdate");
            RunDestroys();
            Input.EndFrame();
            foreach (AsyncOperation op in loadingScenes.ToList())
            {
                op.Step();
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        internal static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList())
            {
                DestroyNow(go);
            }
            // Delayed Destroy calls are all dropped on a scene load, including those aimed at
            // objects kept with DontDestroyOnLoad. Unity still destroys such an object when its
            // delay runs out.
            destroys.Clear();
            invokes.RemoveAll(i => !i.owner.IsAlive);
            sceneName = name;
            Time.timeSinceLevelLoad = 0f;
            int first = objects.Count;
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
            {
                ActivateNew(go);
            }
        }
    }

    // Built-in components that do something when they become active (an AudioSource that plays on awake ...).
    internal interface IEngineComponent
    {
        void OnActivate();
    }
}
