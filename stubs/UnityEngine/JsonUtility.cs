// Stand-in for UnityEngine.JsonUtility: the fields Unity serializes (public or [SerializeField]), as JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            WriteObject(sb, obj, prettyPrint, 0);
            return sb.ToString();
        }

        public static T FromJson<T>(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                // A top-level JSON array gives an array or List type T back here, and for an
                // object type T, any JSON that is not an object gives a default instance with no
                // fields set; Unity throws an ArgumentException instead, as its JSON must
                // represent an object.
                return (T)Read(doc.RootElement, typeof(T));
            }
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            // With these flags, reflection leaves out private fields declared in base classes. So
            // a private [SerializeField] field inherited from a base class is neither written nor
            // read here, unlike Unity, which serializes it.
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))
                    && Cloner.Serializable(f.FieldType))
                {
                    yield return f;
                }
            }
        }

        static void WriteObject(StringBuilder sb, object obj, bool pretty, int depth)
        {
            sb.Append('{');
            bool first = true;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                sb.Append(first ? "" : ",");
                first = false;
                Indent(sb, pretty, depth + 1);
                sb.Append('"').Append(f.Name).Append(pretty ? "\": " : "\":");
                WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, depth + 1);
            }
            Indent(sb, pretty && !first, depth);
            sb.Append('}');
        }

        static void Indent(StringBuilder sb, bool pretty, int depth)
        {
            if (pretty)
            {
                sb.Append('\n').Append(' ', depth * 4);
            }
        }

        static void WriteValue(StringBuilder sb, object v, Type type, bool pretty, int depth)
        {
            if (v is string s || (v == null && type == typeof(string)))
            {
                sb.Append(JsonSerializer.Serialize((string)v ?? ""));
            }
            else if (v is bool b)
            {
                sb.Append(b ? "true" : "false");
            }
            else if (v is Enum)
            {
                sb.Append(Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture));
            }
            else if (v is IFormattable num && type.IsPrimitive)
            {
                sb.Append(num.ToString(v is float ? "R" : null, CultureInfo.InvariantCulture));
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                sb.Append("{\"instanceID\":").Append(v == null ? 0 : ((Object)v).GetInstanceID()).Append('}');
            }
            else if (type.IsArray || type.IsGenericType)
            {
                IList list = v as IList;
                sb.Append('[');
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                for (int i = 0; list != null && i < list.Count; i++)
                {
                    sb.Append(i == 0 ? "" : ",");
                    Indent(sb, pretty, depth + 1);
                    WriteValue(sb, list[i], element, pretty, depth + 1);
                }
                Indent(sb, pretty && list != null && list.Count > 0, depth);
                sb.Append(']');
            }
            else
            {
                WriteObject(sb, v ?? New(type), pretty, depth);
            }
        }

        // Like Unity's serializer, a class without a parameterless constructor is made without one.
        static object New(Type type)
        {
            return type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }

        static object Read(JsonElement e, Type type)
        {
            if (type == typeof(string))
            {
                return e.ValueKind == JsonValueKind.String ? e.GetString() : null;
            }
            if (type == typeof(bool))
            {
                return e.ValueKind == JsonValueKind.True;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, e.GetInt64());
            }
            if (type.IsPrimitive)
            {
                return Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (JsonElement item in e.EnumerateArray())
                {
                    items.Add(Read(item, element));
                }
                if (!type.IsArray)
                {
                    return items;
                }
                Array array = Array.CreateInstance(element, items.Count);
                items.CopyTo(array, 0);
                return array;
            }
            object obj = New(type);
            foreach (FieldInfo f in Fields(type))
            {
                JsonElement value;
                if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty(f.Name, out value) && !typeof(Object).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(obj, Read(value, f.FieldType));
                }
            }
            return obj;
        }
    }
}
