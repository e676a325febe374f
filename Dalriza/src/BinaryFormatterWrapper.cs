using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// The stream serializer of the stores: writes and reads objects one after another with the
/// .NET binary formatter; surrogates added to it take over the types they serve.
/// </summary>
public class BinaryFormatterWrapper : IStreamSerializer
{
	private SurrogateSelector surrogates = new SurrogateSelector();
	private IObjectBinder binder;

	public void AddSurrogate(Type type, ISerializationSurrogate surrogate)
	{
		surrogates.AddSurrogate(type, new StreamingContext(StreamingContextStates.All), surrogate);
	}

	public bool HasSurrogate(Type fieldType)
	{
		// The binary formatter writes every serializable type itself; a surrogate serves the others.
		ISurrogateSelector selector;
		return fieldType.IsSerializable || surrogates.GetSurrogate(fieldType, new StreamingContext(StreamingContextStates.All), out selector) != null;
	}

	private BinaryFormatter CreateFormatter()
	{
		BinaryFormatter formatter = new BinaryFormatter();
		formatter.SurrogateSelector = surrogates;
		return formatter;
	}

	public void Save(Stream stream, object rootObject)
	{
		CreateFormatter().Serialize(stream, rootObject);
	}

	public object Load(Stream stream)
	{
		return CreateFormatter().Deserialize(stream);
	}

	/// <summary>
	/// Reads an object of the root's type and copies its fields into the root.
	/// </summary>
	public void Load(Stream stream, object rootObject)
	{
		object loaded = Load(stream);
		for (Type type = rootObject.GetType(); type != null; type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!field.IsNotSerialized)
				{
					field.SetValue(rootObject, field.GetValue(loaded));
				}
			}
		}
	}

	public IObjectBinder Binder
	{
		get { return binder; }
		set { binder = value; }
	}
}
