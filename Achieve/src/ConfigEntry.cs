/*
 * Holds a mutable name and value pair read from an XML node's Name and Width child elements.
 */
using System.Windows.Forms;
using System.Xml;

public class ConfigEntry
{
	string name;
	string entryValue;

	public ConfigEntry (XmlNode node)
	{
		if (node.HasChildNodes)
		{
			// A repeated child overwrites the earlier one; a missing one leaves its field null.
			foreach (XmlNode n in node.ChildNodes)
			{
				if (n.Name == "Name")
				{
					name = n.InnerText;
				}
				else if (n.Name == "Width")
				{
					entryValue = n.InnerText;
				}
			}
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
		set 
		{
			name = value;
		}
	}

	public string Value
	{
		get
		{
			return entryValue;
		}
		set 
		{
			entryValue = value;
		}
	}

}
