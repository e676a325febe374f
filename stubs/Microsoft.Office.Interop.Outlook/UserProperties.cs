// Plain stand-in for the Outlook host program: the custom fields of an item. A value set is turned
// into the field's kind (text, number, date, yes/no).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	public class UserProperty
	{
		private string name;
		private OlUserPropertyType type;
		private object value;

		internal UserProperty(string name, OlUserPropertyType type, object value)
		{
			this.name = name;
			this.type = type;
			this.value = value;
		}

		public string Name
		{
			get { return name; }
		}

		public OlUserPropertyType Type
		{
			get { return type; }
		}

		public object Value
		{
			get { return value; }
			// Setting a value here leaves the item's Saved flag as it was, unlike Outlook, where
			// the item then counts as changed.
			set { this.value = Coerce(value, type); }
		}

		internal static object Coerce(object value, OlUserPropertyType type)
		{
			try
			{
				switch (type)
				{
					case OlUserPropertyType.olText:
					case OlUserPropertyType.olKeywords:
						return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
					case OlUserPropertyType.olDateTime:
						return value == null ? OutlookItem.NoDate : Convert.ToDateTime(value, CultureInfo.CurrentCulture);
					case OlUserPropertyType.olYesNo:
						return value != null && Convert.ToBoolean(value, CultureInfo.CurrentCulture);
					case OlUserPropertyType.olInteger:
					case OlUserPropertyType.olDuration:
						return value == null ? 0 : Convert.ToInt32(value, CultureInfo.CurrentCulture);
					default:
						return value == null ? 0d : Convert.ToDouble(value, CultureInfo.CurrentCulture);
				}
			}
			catch (FormatException)
			{
				throw new COMException("Type mismatch: the value does not fit a field of kind " + type + ".");
			}
			catch (InvalidCastException)
			{
				throw new COMException("Type mismatch: the value does not fit a field of kind " + type + ".");
			}
		}
	}

	public class UserProperties : IEnumerable
	{
		private List<UserProperty> properties = new List<UserProperty>();

		internal UserProperties(XElement element)
		{
			if (element != null)
			{
				foreach (XElement item in element.Elements("p"))
				{
					OlUserPropertyType type = (OlUserPropertyType)Enum.Parse(typeof(OlUserPropertyType), (string)item.Attribute("type"));
					properties.Add(new UserProperty((string)item.Attribute("name"), type, FieldBag.ReadValue(item)));
				}
			}
		}

		public int Count
		{
			get { return properties.Count; }
		}

		/// <summary>By 1-based position or by name.</summary>
		public UserProperty this[object index]
		{
			get
			{
				UserProperty found = index is string ? Find((string)index) : null;
				if (!(index is string))
				{
					int position = Convert.ToInt32(index);
					if (position >= 1 && position <= properties.Count)
					{
						found = properties[position - 1];
					}
				}
				if (found == null)
				{
					throw new COMException("The property could not be found.");
				}
				return found;
			}
		}

		/// <summary>
		/// Adds a field; the last two arguments (add to the folder's fields, display format) are
		/// taken and not used.
		/// </summary>
		public UserProperty Add(string name, OlUserPropertyType type, object addToFolderFields, object displayFormat)
		{
			if (Find(name) != null)
			{
				throw new COMException("A property with this name already exists.");
			}
			UserProperty property = new UserProperty(name, type, UserProperty.Coerce(null, type));
			properties.Add(property);
			return property;
		}

		public UserProperty Add(string name, OlUserPropertyType type)
		{
			return Add(name, type, Type.Missing, Type.Missing);
		}

		/// <summary>The field with this name, or null.</summary>
		public UserProperty Find(string name)
		{
			return properties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public UserProperty Find(string name, object custom)
		{
			return Find(name);
		}

		public void Remove(int index)
		{
			properties.RemoveAt(index - 1);
		}

		public IEnumerator GetEnumerator()
		{
			return properties.GetEnumerator();
		}

		internal XElement ToXml()
		{
			XElement element = new XElement("userProperties");
			foreach (UserProperty property in properties)
			{
				XElement item = new XElement("p", new XAttribute("name", property.Name), new XAttribute("type", property.Type.ToString()));
				if (property.Value != null)
				{
					FieldBag.WriteValue(item, property.Value);
				}
				element.Add(item);
			}
			return element;
		}
	}
}
