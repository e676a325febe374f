using System;
using System.Data;
using System.IO;
using System.Collections;

/// <summary>
/// Stores the properties associated with a dataset. It is a work-around for limitations on storing blobs in the
/// DataSet, and it allows us more freedom.
/// </summary>
public class PropertyBagSerializer
{
	public PropertyBagSerializer()
	{
	}

	/// <summary>
	/// Save all the encodeable properties in a property collection to the given writer.
	/// </summary>
	/// <param name="bw">the output stream</param>
	/// <param name="pc">the source property collection</param>
	static public void WriteProperties(BinaryWriter bw, PropertyCollection pc)
	{
		// Only save properties with names, and those that are actually serializable
		ArrayList nameList = new ArrayList();
		foreach (Object key in pc.Keys)
		{
			if (key is string)		// We can only make use of string-keyed values
			{
				Object value = pc[key];
				StoreFieldType sh = StoreFieldType.FromType(value.GetType());
				if (sh.IsPrimitive || sh.IsArray || (value is byte[]))
				{
					nameList.Add(key);
				}
			}
		}

		// Write the count
		bw.Write(nameList.Count);

		// For each one, write the pair
		foreach (String propName in nameList)
		{
			bw.Write(propName);
			
			Object value = pc[propName];
			// A blob goes under the object code, which ReadProperties reads back as a byte array.
			StoreFieldType sh = value is byte[] ? StoreFieldType.Object : StoreFieldType.FromType(value.GetType());
			bw.Write(sh.RawCode);
			DataRowSerializer.WriteValue(bw, value, value.GetType());
		}
	}

	/// <summary>
	/// Wipe the named property collection and repopulate it from the given source.
	/// </summary>
	/// <param name="versionNativeCode"></param>
	/// <param name="br">A binary reader connected to the stream where the properties reside</param>
	/// <param name="pc">The destination PropertyCollection</param>
	static public void ReadProperties(int versionNativeCode, BinaryReader br, PropertyCollection pc)
	{
		// First wipe
		pc.Clear();

		// How many items do we have?
		int count = br.ReadInt32();

		// For each item
		for (int i = 0; i<count; i++)
		{
			// Read the key name
			string keyName = br.ReadString();

			// Read the data
			byte code = br.ReadByte();
			Type type = StoreFieldType.ToSystemType(code);
			if (type == typeof(object))
			{
				type = typeof(byte[]);
			}
			object value = DataRowSerializer.ReadValue(br, type);

			// Roll it into the hash
			pc[keyName] = value;
		}
	}
}
