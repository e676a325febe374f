/*
 * Serialises a model of IFieldSerializer objects into XML through one XmlWriter held for the
 * writer's lifetime. Scalars become elements whose text comes from XmlConvert. Compound values
 * such as Size, Margins and the printer settings become an element holding named child elements.
 * An IFieldSerializer gets a wrapping element and then writes its own fields back through this
 * same writer, so output is built by recursion. All calls write at the XmlWriter's current
 * position, so callers must make them in document order, with every start matched by its end.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;

public class XmlModelWriter : IModelWriter
{
	/// <summary>
	/// Shared by every method; also handed out through GetWriter, so outside code writing to it
	/// changes where the next element lands.
	/// </summary>
	private XmlWriter writer;

	public XmlModelWriter(XmlWriter writer)
	{
		this.writer = writer;
	}

	/// <summary>
	/// Only adds an attribute holding obj.SerializationTypeString, so it must run while the
	/// enclosing start tag is still open. XmlWriter accepts attributes only before any child
	/// content has been written.
	/// </summary>
	public virtual void StartModelElement(IFieldSerializer obj, bool writeInfoAttribute)
	{
		if (writeInfoAttribute)
		{
			writer.WriteAttributeString(StringDecryptor.Decrypt("ᒽᓢᓙᓎ"), obj.SerializationTypeString);
		}
	}

	/// <summary>
	/// Writes nothing; the element is closed by whoever opened it, as Write(string,
	/// IFieldSerializer) does after val.Write returns.
	/// </summary>
	public virtual void EndModelElement(bool hasChildren)
	{
	}

	/// <summary>
	/// Opens an element that stays open until the matching EndList, so items written in between
	/// become its children.
	/// </summary>
	public virtual void StartList(string name)
	{
		GetWriter().WriteStartElement(name);
	}

	public virtual void EndList()
	{
		GetWriter().WriteEndElement();
	}

	public virtual void Write(string name, string val)
	{
		// A non-empty value that StringUtil.IsBlank accepts gets a decrypted marker character in
		// front, so its text is not left as bare blank content.
		if (val != null && val.Length > 0 && StringUtil.IsBlank(val))
		{
			val = StringDecryptor.Decrypt("ᓉ") + val;
		}

		writer.WriteElementString(name, val);
	}

	public virtual void Write(string name, IFieldSerializer val)
	{
		// A null name writes no wrapping element, so the object's fields go straight into the
		// element that is currently open.
		if (name != null)
		{
			writer.WriteStartElement(name);
		}

		// Hands this writer to the object, so its nested fields come back through these same Write
		// overloads.
		val.Write(this, true);
		
		if (name != null)
		{
			writer.WriteEndElement();
		}
	}

	public virtual void Write(string list, string item, System.Collections.IEnumerable items)
	{
		writer.WriteStartElement(list);

		// The foreach casts each item to IFieldSerializer, so an item of any other type throws
		// InvalidCastException, and the list element is left open.
		foreach (IFieldSerializer i in items)
		{
			Write(item, i);
		}

		writer.WriteEndElement();
	}

	public void Write(string name, bool val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, byte val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, char val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, DateTime val, string format)
	{
		ElementString(name, XmlConvert.ToString(val, format));
	}

	public void Write(string name, decimal val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, double val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, short val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, int val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, long val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, float val)
	{
		ElementString(name, XmlConvert.ToString(val));
	}

	public void Write(string name, Enum val)
	{
		ElementString(name, val.ToString());
	}

	public void Write(string name, Color val)
	{
		// Color.Name is a known colour's name, or else the ARGB value in hex; the reader takes
		// either back.
		ElementString(name, val.Name);
	}

	public void Write(string name, Size val)
	{
		// Width and Height become child elements through the int overload; the reader's Size looks
		// them up by the same decrypted names.
		writer.WriteStartElement(name);
			Write(StringDecryptor.Decrypt("ᓀᓒᓍᓝᓑ"), val.Width);
			Write(StringDecryptor.Decrypt("ᒱᓎᓒᓐᓑᓝ"), val.Height);
		writer.WriteEndElement();
	}

	public void Write(string name, SizeF val)
	{
		writer.WriteStartElement(name);
			Write(StringDecryptor.Decrypt("ᓀᓒᓍᓝᓑ"), val.Width);
			Write(StringDecryptor.Decrypt("ᒱᓎᓒᓐᓑᓝ"), val.Height);
		writer.WriteEndElement();
	}

	public void Write(string name, byte[] val)
	{
		// val must not be null, since its Length is read; the bytes are written as hexadecimal
		// text.
		writer.WriteStartElement(name);
			writer.WriteBinHex(val, 0, val.Length);
		writer.WriteEndElement();
	}

	public void Write(string name, PageSettings val)
	{
		// When PageSettingsChecker.CanRead rejects val, no element is written at all, so a later
		// XmlNodeReader.PageSettings(name, ...) on this output fails in GetElement.
		if (PageSettingsChecker.CanRead(val))
		{
			writer.WriteStartElement(name);
				Write(StringDecryptor.Decrypt("ᒬᓘᓕᓘᓛ"), val.Color);
				Write(StringDecryptor.Decrypt("ᒵᓊᓗᓍᓜᓌᓊᓙᓎ"), val.Landscape);
				Write(StringDecryptor.Decrypt("ᒶᓊᓛᓐᓒᓗᓜ"), val.Margins);
				Write(StringDecryptor.Decrypt("ᒹᓊᓙᓎᓛᒼᓒᓣᓎ"), val.PaperSize);
				Write(StringDecryptor.Decrypt("ᒹᓊᓙᓎᓛᒼᓘᓞᓛᓌᓎ"), val.PaperSource);
				Write(StringDecryptor.Decrypt("ᒹᓛᓒᓗᓝᓎᓛᒻᓎᓜᓘᓕᓞᓝᓒᓘᓗ"), val.PrinterResolution);
			writer.WriteEndElement();
		}
	}

	public void Write(string name, Margins val)
	{
		writer.WriteStartElement(name);
			Write(StringDecryptor.Decrypt("ᒫᓘᓝᓝᓘᓖ"), val.Bottom);
			Write(StringDecryptor.Decrypt("ᒽᓘᓙ"), val.Top);
			Write(StringDecryptor.Decrypt("ᒵᓎᓏᓝ"), val.Left);
			Write(StringDecryptor.Decrypt("ᒻᓒᓐᓑᓝ"), val.Right);
		writer.WriteEndElement();
	}

	public void Write(string name, PaperSize val)
	{
		writer.WriteStartElement(name);
			Write(StringDecryptor.Decrypt("ᒴᓒᓗᓍ"), val.Kind);

			// Only a custom paper size stores its name and dimensions; any other kind stores the
			// kind alone, and the reader matches it against the printer's own list.
			if (val.Kind == PaperKind.Custom)
			{
				Write(StringDecryptor.Decrypt("ᒹᓊᓙᓎᓛᒷᓊᓖᓎ"), val.PaperName);
				Write(StringDecryptor.Decrypt("ᒱᓎᓒᓐᓑᓝ"), val.Height);
				Write(StringDecryptor.Decrypt("ᓀᓒᓍᓝᓑ"), val.Width);
			}
		writer.WriteEndElement();
	}

	public void Write(string name, PaperSource val)
	{
		writer.WriteStartElement(name);
			Write(StringDecryptor.Decrypt("ᒴᓒᓗᓍ"), val.Kind);

			if (val.Kind == PaperSourceKind.Custom)
			{
				Write(StringDecryptor.Decrypt("ᒼᓘᓞᓛᓌᓎᒷᓊᓖᓎ"), val.SourceName);
			}
		writer.WriteEndElement();
	}

	public void Write(string name, PrinterResolution val)
	{
		writer.WriteStartElement(name);
			Write(StringDecryptor.Decrypt("ᒴᓒᓗᓍ"), val.Kind);

			// As with paper, custom resolutions add X and Y, which the reader must match exactly
			// on the printer.
			if (val.Kind == PrinterResolutionKind.Custom)
			{
				Write(StringDecryptor.Decrypt("ᓁ"), val.X);
				Write(StringDecryptor.Decrypt("ᓂ"), val.Y);
			}
		writer.WriteEndElement();
	}

	public void Write(string name, Guid val)
	{
		writer.WriteElementString(name, val.ToString());
	}

	/// <summary>
	/// Every numeric, bool, char, DateTime, Enum and Color overload passes through this hook, so a
	/// subclass can change how they are written. The string and Guid overloads call the XmlWriter
	/// directly and skip it.
	/// </summary>
	protected virtual void ElementString(string name, string val)
	{
		writer.WriteElementString(name, val);
	}

	public XmlWriter GetWriter()
	{
		return writer;
	}
}
