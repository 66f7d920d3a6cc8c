// Not Unity's: the one class through which the host (example/) plays the player's part - it registers scenes,
// prefabs and assets, loads a scene, runs frames and sets the input state; the Rewired and ads stand-ins read it.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static bool quitRequested;

        // What every ad returns until the host says otherwise: "finished", "skipped" or "failed".
        public static string AdResult = "finished";

        // The service stand-ins' state that outlives a scene (accounts, pending answers ...): each
        // stand-in registers here, on first use, how to clear its own, so that each program starts afresh.
        internal static event Action NewProgram;

        public static bool QuitRequested
        {
            get { return quitRequested; }
        }

        // Scenes in build order: the first registered has build index 0.
        public static void RegisterScene(string name, Action build)
        {
            if (!Runtime.scenes.ContainsKey(name))
            {
                Runtime.sceneOrder.Add(name);
            }
            Runtime.scenes[name] = build;
        }

        // A registered scene's build index, as SceneManager.LoadSceneAsync(int) takes it.
        public static int BuildIndex(string name)
        {
            return Runtime.sceneOrder.IndexOf(name);
        }

        // Starts a program at a scene: the service stand-ins' state of the last one goes.
        public static void LoadScene(string name)
        {
            quitRequested = false;
            AdResult = "finished";
            if (NewProgram != null)
            {
                NewProgram();
            }
            Runtime.LoadScene(name);
        }

        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Runtime.Frame();
            }
        }

        public static void RegisterResource(string path, Object asset)
        {
            Resources.assets[path] = asset;
        }

        // A GameObject that is an asset: not in the scene, it gets no messages until it is instantiated.
        public static GameObject Prefab(string name)
        {
            Runtime.buildingAsset = true;
            try
            {
                return new GameObject(name);
            }
            finally
            {
                Runtime.buildingAsset = false;
            }
        }

        // A listener saved with the scene (a persistent call): it calls method on target, and follows a copy.
        public static void Wire(Events.UnityEventBase unityEvent, Object target, string method, object argument = null)
        {
            unityEvent.persistent.Add(new Events.PersistentCall { target = target, method = method, argument = argument });
        }

        // Delivers a 2D collision (or trigger) between two objects to both, as the physics engine would.
        public static void Contact(GameObject a, GameObject b, bool trigger)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled)
            {
                Debug.LogError("a contact needs an enabled Collider2D on both objects");
                return;
            }
            if (trigger)
            {
                a.SendMessage("OnTriggerEnter2D", cb, SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnTriggerEnter2D", ca, SendMessageOptions.DontRequireReceiver);
            }
            else if (!ca.ignored.Contains(cb))
            {
                a.SendMessage("OnCollisionEnter2D", new Collision2D { otherCollider = cb }, SendMessageOptions.DontRequireReceiver);
                b.SendMessage("OnCollisionEnter2D", new Collision2D { otherCollider = ca }, SendMessageOptions.DontRequireReceiver);
            }
        }

        public static GameObject[] Roots()
        {
            return Runtime.SceneObjects().Where(o => o.transform.parent == null).ToArray();
        }

        public static void PressKey(KeyCode key)
        {
            Tap(key.ToString());
        }

        public static void HoldKey(KeyCode key)
        {
            string k = key.ToString();
            Input.pending.Add(() => Input.Press(k));
        }

        public static void ReleaseKey(KeyCode key)
        {
            string k = key.ToString();
            Input.pending.Add(() => Input.Release(k));
        }

        public static void SetMouse(float x, float y)
        {
            Input.mouse = new Vector3(x, y, 0f);
        }

        public static void SetMouseButton(bool down)
        {
            if (down)
            {
                HoldKey(KeyCode.Mouse0);
            }
            else
            {
                ReleaseKey(KeyCode.Mouse0);
            }
        }

        public static void PressPad(string button)
        {
            Tap("pad:" + button);
        }

        static void Tap(string key)
        {
            Input.pending.Add(() =>
            {
                Input.Press(key);
                Input.taps.Add(key);
            });
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        public static bool PadButton(string button)
        {
            return Input.held.Contains("pad:" + button);
        }

        public static bool PadButtonDown(string button)
        {
            return Input.down.Contains("pad:" + button);
        }

        public static bool AnyPadButtonDown()
        {
            return Input.down.Any(k => k.StartsWith("pad:"));
        }

        public static float Axis(string name)
        {
            float v;
            return Input.axes.TryGetValue(name, out v) ? v : 0f;
        }
    }
}
