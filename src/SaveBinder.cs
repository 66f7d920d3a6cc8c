using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// BinaryFormatter binder for save and level files: it lets through only the types they hold (the
/// game's own serializable types, the ObscuredTypes, primitives, strings, enums, arrays of these
/// and the System.Collections.Generic containers of them) and throws SerializationException for
/// any other type the file names.
/// </summary>
public class SaveBinder : SerializationBinder
{
	public override Type BindToType(string assemblyName, string typeName)
	{
		Type type = Type.GetType(typeName + ", " + assemblyName);
		if (type == null || !Allowed(type))
		{
			throw new SerializationException("Type not allowed in a save file: " + typeName);
		}
		return type;
	}

	static bool Allowed(Type type)
	{
		if (type.IsArray)
		{
			return Allowed(type.GetElementType());
		}
		if (type.IsGenericType && !Array.TrueForAll(type.GetGenericArguments(), Allowed))
		{
			return false;
		}
		return type.IsPrimitive || type.IsEnum || type == typeof(string)
			|| (type.Assembly == typeof(SaveBinder).Assembly && type.IsSerializable)
			|| (type.Assembly == typeof(ObscuredInt).Assembly && type.Namespace == typeof(ObscuredInt).Namespace)
			|| (type.IsGenericType && type.Assembly == typeof(List<>).Assembly && type.Namespace == typeof(List<>).Namespace);
	}
}
