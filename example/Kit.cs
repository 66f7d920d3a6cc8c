// What the scene builders share: objects at paths of names, Inspector values (private fields too), UI pieces,
// blank placeholder art named after the asset, and prefabs registered for Resources.Load.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
    // The object at a path of names under parent (or from a root), made where missing, with these components.
    public static GameObject Make(Transform parent, string path, params Type[] components)
    {
        GameObject go = null;
        foreach (string name in path.Split('/'))
        {
            Transform found = parent == null
                ? EngineHost.Roots().Select(r => r.transform).FirstOrDefault(r => r.name == name)
                : parent.Find(name);
            if (found == null)
            {
                bool ui = parent != null && parent is RectTransform;
                go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
                go.transform.SetParent(parent, false);
            }
            else
            {
                go = found.gameObject;
            }
            parent = go.transform;
        }
        foreach (Type t in components)
        {
            if (go.GetComponent(t) == null)
            {
                go.AddComponent(t);
            }
        }
        return go;
    }

    public static GameObject Make(string path, params Type[] components)
    {
        return Make(null, path, components);
    }

    public static T Add<T>(Transform parent, string path) where T : Component
    {
        return Make(parent, path, typeof(T)).GetComponent<T>();
    }

    // An Inspector value: a field of any visibility on the object's type or its bases.
    public static T Set<T>(T target, string field, object value)
    {
        Field(target.GetType(), field).SetValue(target, value);
        return target;
    }

    public static object Get(object target, string field)
    {
        return Field(target.GetType(), field).GetValue(target);
    }

    public static FieldInfo Field(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                return f;
            }
        }
        throw new MissingFieldException(type.Name, name);
    }

    public static Text Text(Transform parent, string path, string text = "")
    {
        Text t = Add<Text>(parent, path);
        t.text = text;
        return t;
    }

    public static Button Button(Transform parent, string path)
    {
        Button b = Make(parent, path, typeof(Image), typeof(Button)).GetComponent<Button>();
        return b;
    }

    public static Sprite Sprite(string name)
    {
        return Resources.Load<Sprite>("art/" + name);
    }

    public static AudioClip Clip(string name)
    {
        return Resources.Load<AudioClip>("audio/" + name);
    }

    public static Material Material(string name)
    {
        return Resources.Load<Material>("art/" + name);
    }

    // A prefab built once and registered under its Resources path.
    public static GameObject Prefab(string path, Action<GameObject> build)
    {
        GameObject prefab = EngineHost.Prefab(path.Substring(path.LastIndexOf('/') + 1));
        build(prefab);
        EngineHost.RegisterResource(path, prefab);
        return prefab;
    }
}
