// The host's commands (see README): run frames, click, keys, mouse, pad, text fields, collisions, messages, ads,
// and print the texts and the hierarchy of the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives a loaded scene from text commands, mostly through EngineHost. Commands that act on an
/// object or press an input then step one frame, so their effects land before the next command.
/// </summary>
public class Host
{
    /// <summary>
    /// Set by "quit", or after any command once EngineHost.QuitRequested is true. Because of the |=
    /// below, it never goes back to false.
    /// </summary>
    public bool Stopped { get; private set; }

    /// <summary>
    /// The name is handed to EngineHost.LoadScene only after Scenes.Register has run. Scenes
    /// defines the names "mine" and "loader".
    /// </summary>
    public Host(string scene)
    {
        Scenes.Register();
        EngineHost.LoadScene(scene);
    }

    // Runs commands and returns what they printed (the tests' entry).
    public string Execute(params string[] commands)
    {
        // Console.Out is swapped for a StringWriter, so everything the commands print with
        // Console.WriteLine is collected here. The finally block restores the old writer even when
        // a command throws; the exception then propagates and the captured text is dropped.
        TextWriter console = Console.Out;
        StringWriter captured = new StringWriter();
        Console.SetOut(captured);
        try
        {
            foreach (string c in commands)
            {
                Run(c);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return captured.ToString();
    }

    public void Run(string line)
    {
        // An empty or whitespace-only line yields no words and is ignored.
        List<string> a = Split(line);
        if (a.Count == 0)
        {
            return;
        }
        // Only the second word is null-guarded. Commands that read a[2] or a[3] index the list
        // directly and throw if those words are absent.
        string arg = a.Count > 1 ? a[1] : null;
        switch (a[0])
        {
            case "frames":
                EngineHost.Step(int.Parse(arg));
                break;
            case "wait":
                // Seconds are turned into frames at 60 per second and rounded. For example, "wait
                // 0.5" steps 30 frames.
                EngineHost.Step((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60f));
                break;
            case "click":
                // A Button takes precedence over a collider. A disabled or non-interactable button
                // does nothing and prints nothing, but Act still steps a frame.
                Act(arg, go =>
                {
                    Button b = go.GetComponent<Button>();
                    if (b != null)
                    {
                        if (b.interactable && b.enabled)
                        {
                            b.onClick.Invoke();
                        }
                    }
                    else if (go.GetComponent<Collider2D>() != null && go.GetComponent<Collider2D>().enabled)
                    {
                        // DontRequireReceiver means an object without an OnMouseDown handler
                        // raises no error.
                        go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        Console.WriteLine(arg + " has no button or enabled collider");
                    }
                });
                break;
            case "key":
                // The press is followed by one frame so that frame's updates see it. By contrast,
                // hold and release change state without stepping.
                EngineHost.PressKey(Key(arg));
                EngineHost.Step(1);
                break;
            case "hold":
                EngineHost.HoldKey(Key(arg));
                break;
            case "release":
                EngineHost.ReleaseKey(Key(arg));
                break;
            case "mouse":
                EngineHost.SetMouse(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture));
                break;
            case "mousedown":
            case "mouseup":
                // Both mouse-button commands share this case; the flag is true only for
                // "mousedown".
                EngineHost.SetMouseButton(a[0] == "mousedown");
                break;
            case "pad":
                EngineHost.PressPad(arg);
                EngineHost.Step(1);
                break;
            case "axis":
                EngineHost.SetAxis(arg, float.Parse(a[2], CultureInfo.InvariantCulture));
                break;
            case "type":
                Act(arg, go => go.GetComponent<InputField>().text = a.Count > 2 ? a[2] : "");
                break;
            case "toggle":
                // Any word other than "on", including "off" or a typo, turns the toggle off.
                Act(arg, go => go.GetComponent<Toggle>().isOn = a[2] == "on");
                break;
            case "slide":
                Act(arg, go => go.GetComponent<Scrollbar>().value = float.Parse(a[2], CultureInfo.InvariantCulture));
                break;
            case "collide":
            case "trigger":
                // Both names are resolved first. If either is missing, Find has already printed a
                // message and no contact or frame happens. The last argument tells Contact whether
                // this is a trigger.
                GameObject first = Find(arg), second = Find(a[2]);
                if (first != null && second != null)
                {
                    EngineHost.Contact(first, second, a[0] == "trigger");
                    EngineHost.Step(1);
                }
                break;
            case "send":
                Act(arg, go => go.SendMessage(a[2], a.Count > 3 ? a[3] : null));
                break;
            case "ad":
                // Only stores the word; no frame is stepped.
                EngineHost.AdResult = arg;
                break;
            case "show":
                // Visits every active object under arg, or under all roots when arg is absent. An
                // object with both an enabled Text and an enabled GUIText prints two lines.
                foreach (GameObject go in Under(arg))
                {
                    Text t = go.GetComponent<Text>();
                    GUIText g = go.GetComponent<GUIText>();
                    if (t != null && t.enabled)
                    {
                        Console.WriteLine(PathOf(go) + ": " + t.text);
                    }
                    if (g != null && g.enabled)
                    {
                        Console.WriteLine(PathOf(go) + ": " + g.text);
                    }
                }
                break;
            case "tree":
                foreach (GameObject go in Under(arg))
                {
                    // Indentation comes from the full path, not from arg. For example,
                    // "Canvas/HUD/menuButton" has 2 slashes and gets 4 spaces even when arg is
                    // "Canvas/HUD".
                    int depth = PathOf(go).Count(c => c == '/');
                    string comps = string.Join(", ", go.GetComponents<Component>().Select(c => c.GetType().Name));
                    Console.WriteLine(new string(' ', depth * 2) + go.name + " [" + comps + "] " + go.transform.position);
                }
                break;
            case "quit":
                Stopped = true;
                break;
            default:
                Console.WriteLine("unknown command: " + a[0]);
                break;
        }
        // Checked after every command, so a quit requested by game code during stepped frames also
        // stops the host.
        Stopped |= EngineHost.QuitRequested;
    }

    static KeyCode Key(string name)
    {
        // Matching ignores case, so "space" parses as KeyCode.Space. An unknown name throws
        // ArgumentException.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    // Words, or "quoted words" for names with spaces.
    static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        // After splitting on quotes, odd pieces lie between quotes and are kept whole. For
        // example, 'click "a b"' gives ["click ", "a b", ""], which becomes ["click", "a b"]. Text
        // after an unmatched quote counts as quoted.
        string[] pieces = line.Trim().Split('"');
        for (int i = 0; i < pieces.Length; i++)
        {
            if (i % 2 == 1)
            {
                words.Add(pieces[i]);
            }
            else
            {
                words.AddRange(pieces[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }
        return words;
    }

    void Act(string path, Action<GameObject> act)
    {
        // If Find fails it has already printed why, and neither the action nor a frame runs.
        GameObject go = Find(path);
        if (go != null)
        {
            act(go);
            EngineHost.Step(1);
        }
    }

    public static string PathOf(GameObject go)
    {
        // Builds the path recursively, root name first, joined by '/'. For example, menuButton
        // under HUD under Canvas gives "Canvas/HUD/menuButton".
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    // An active object at a path of names from a root, or else whose path ends with it.
    public static GameObject Find(string path)
    {
        List<GameObject> all = Under(null).ToList();
        // An exact full path wins. Otherwise the first suffix match in walk order is chosen: roots
        // in EngineHost.Roots order, then depth-first. The '/' prefix forces whole-name matches,
        // so "HUD/menuButton" finds "Canvas/HUD/menuButton" but "Button" does not match
        // "menuButton".
        GameObject go = all.FirstOrDefault(g => PathOf(g) == path) ?? all.FirstOrDefault(g => PathOf(g).EndsWith("/" + path));
        if (go == null)
        {
            Console.WriteLine("no active object at " + path);
        }
        return go;
    }

    static IEnumerable<GameObject> Under(string path)
    {
        // Passing null walks every root, which lets Find call this without recursing. A path that
        // isn't found gives an empty sequence.
        IEnumerable<GameObject> roots = path == null ? EngineHost.Roots() : new[] { Find(path) }.Where(g => g != null);
        return roots.SelectMany(Walk);
    }

    static IEnumerable<GameObject> Walk(GameObject go)
    {
        // Inactive objects are skipped with their subtrees, so Find, show and tree never see them
        // until game code activates them.
        if (!go.activeInHierarchy)
        {
            yield break;
        }
        yield return go;
        // A Transform enumerates its direct children in sibling order, which gives a depth-first,
        // parent-before-child walk.
        foreach (Transform child in go.transform)
        {
            foreach (GameObject d in Walk(child.gameObject))
            {
                yield return d;
            }
        }
    }
}
