// Instantiate as Unity does it: a deep copy of the object tree in which the serialized fields are copied and every
// reference into the copied tree points at the copy. Script fields follow Unity's serialization rules (public or
// [SerializeField], of a serializable type); the engine's own components copy all their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly Type[] model = { typeof(Object), typeof(Component), typeof(MonoBehaviour), typeof(Transform) };

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject root = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (root == null)
            {
                Object copy = (Object)CopyObject(original, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject top = CopyTree(root, map);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component c)
                {
                    CopyFields(c, pair.Value, map);
                }
            }
            top.name = root.name + "(Clone)";
            if (parent != null)
            {
                top.transform.SetParent(parent, position != null);
            }
            if (position != null)
            {
                top.transform.position = position.Value;
                top.transform.rotation = rotation.Value;
            }
            Runtime.ActivateNew(top);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelfField = source.activeSelfField;
            if (source.transform is RectTransform)
            {
                go.transform.ReplaceWith(new RectTransform());
            }
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentField = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static bool Serialized(FieldInfo f, bool engineType)
        {
            if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType))
            {
                return false;
            }
            if (engineType)
            {
                return true;
            }
            return !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType);
        }

        internal static bool Serializable(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(t.GetGenericArguments()[0]);
            }
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.Assembly == engine && t.IsValueType) || typeof(UnityEventBase).IsAssignableFrom(t)
                || (t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType && !t.IsInterface);
        }

        // Copies the fields a type declares below the engine's object model (Object, Component, Behaviour ...).
        static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (Array.IndexOf(model, t) >= 0)
                {
                    continue;
                }
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialized(f, t.Assembly == engine))
                    {
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
                    }
                }
            }
            if (source is Transform st)
            {
                Transform tt = (Transform)target;
                tt.localPosition = st.localPosition;
                tt.localRotation = st.localRotation;
                tt.localScale = st.localScale;
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum)
            {
                // A null field of a plain serializable class stays null in the copy, unlike Unity,
                // whose serializer gives such a field a new empty instance.
                return v;
            }
            object mapped;
            if (map.TryGetValue(v, out mapped))
            {
                return mapped;
            }
            if (v is Object || v is Delegate || v is Type)
            {
                return v;
            }
            if (v is PersistentCall call)
            {
                return new PersistentCall { target = (Object)CopyValue(call.target, map), method = call.method, argument = call.argument };
            }
            return CopyObject(v, map);
        }

        static object CopyObject(object v, Dictionary<object, object> map)
        {
            Type t = v.GetType();
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    copy.SetValue(CopyValue(a.GetValue(i), map), i);
                }
                return copy;
            }
            if (v is IList list && t.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (t.IsValueType)
            {
                return v;
            }
            object target = Activator.CreateInstance(t, true);
            // Registering the copy in the map means every reference to one plain-class instance
            // shares a single copy, unlike Unity's default serialization, which gives each field
            // its own copy of such an object.
            map[v] = target;
            CopyFields(v, target, map);
            return target;
        }
    }
}
