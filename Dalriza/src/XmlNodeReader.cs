/*
 * Reads a model back from an XML DOM. Each XmlNode is wrapped in XmlNodeElement, and these
 * wrappers are passed around as INamedItem. GetElement, GetFirstChild and GetNextChild walk the
 * tree. CreateElement reads the type attribute and asks TypeRegistry for an instance, and
 * ReadElement then lets that object read its own fields through this reader, recursing into nested
 * objects. Scalar readers parse a node's single text child with XmlConvert and wrap
 * FormatException in a ReportException that carries the element and its text. The printer readers
 * match the stored kinds against what a given PrinterSettings offers.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;

public class XmlNodeReader : IModelReader
{
	private TypeRegistry creator;

	public XmlNodeReader(TypeRegistry creator)
	{
		this.creator = creator;
	}

	/// <summary>
	/// node[elemName] returns the first child element with that name, or null. A match is passed
	/// out through element and returns true. A missing child, a node with no children or any
	/// exception returns false and leaves element unchanged.
	/// </summary>
	public virtual bool GetElement(INamedItem previousElement, string elemName, ref INamedItem element)
	{
		XmlNode node = ((XmlNodeElement) previousElement).GetNode();

		if (node.HasChildNodes)
		{
			try
			{
				XmlNode child = node[elemName];
				
				if (child != null)
				{
					element = new XmlNodeElement(child);
					return true;
				}
			}
			catch
			{
				return false;
			}
		}

		return false;
	}

	/// <summary>
	/// Throwing form of the lookup: any exception from the indexer is swallowed and treated as not
	/// found, and a missing child becomes a RecordCommandAction naming the parent and elemName.
	/// </summary>
	public virtual INamedItem GetElement(INamedItem previousElement, string elemName)
	{
		XmlNode node = ((XmlNodeElement) previousElement).GetNode();
		XmlNode child = null;

		if (node.HasChildNodes)
		{
			try
			{
				child = node[elemName];
			}
			catch
			{
			}
		}

		if (child != null)
		{
			return new XmlNodeElement(child);
		}
		else
		{
			throw new RecordCommandAction(previousElement, elemName);
		}
	}

	/// <summary>
	/// Returns the raw first child of any node type, which can be a text or whitespace node rather
	/// than an element; it returns null when there are no children.
	/// </summary>
	public virtual INamedItem GetFirstChild(INamedItem parentElement)
	{
		XmlNode node = ((XmlNodeElement) parentElement).GetNode();

		if (node.FirstChild != null)
		{
			return new XmlNodeElement(node.FirstChild);
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Ignores parentElement and steps to the sibling of previousElement, so iteration ends with
	/// null after the last node.
	/// </summary>
	public virtual INamedItem GetNextChild(INamedItem parentElement, INamedItem previousElement)
	{
		XmlNode previousNode = ((XmlNodeElement) previousElement).GetNode();

		if (previousNode.NextSibling != null)
		{
			return new XmlNodeElement(previousNode.NextSibling);
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Returns an empty string when the attribute is absent, and that empty string is what
	/// CreateElement then passes to TypeRegistry.
	/// </summary>
	public virtual string GetSerializationType(INamedItem element)
	{
		XmlNode node = ((XmlNodeElement) element).GetNode();

		if (node.Attributes[StringDecryptor.Decrypt("ᒽᓢᓙᓎ")] != null)
		{
			return node.Attributes[StringDecryptor.Decrypt("ᒽᓢᓙᓎ")].Value;
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// An ArgumentException from TypeRegistry is rethrown as NamedEntryException with the node name
	/// and the type string that was not accepted.
	/// </summary>
	public IFieldSerializer CreateElement(INamedItem element)
	{
		IFieldSerializer obj;
		XmlNode node;

		try
		{
			obj = creator.CreateInstance(GetSerializationType(element));
			return obj;
		}
		catch (ArgumentException)
		{
			node = ((XmlNodeElement) element).GetNode();
			throw new NamedEntryException(element, node.Name, GetSerializationType(element));
		}
	}

	public void ReadElement(IFieldSerializer obj, INamedItem element)
	{
		obj.Read(this, element);
	}

	/// <summary>
	/// Creation must come before reading, because Read fills an existing instance.
	/// </summary>
	public IFieldSerializer ExtractElement(INamedItem element)
	{
		IFieldSerializer obj = CreateElement(element);
		ReadElement(obj, element);
		return obj;
	}

	/// <summary>
	/// Text is returned only when the node has exactly one child and it is a Text node. An empty
	/// element, a CDATA child or mixed content all give null.
	/// </summary>
	public string GetText(INamedItem element)
	{
		XmlNode node = ((XmlNodeElement) element).GetNode();

		if ((node.ChildNodes.Count == 1) &&
			(node.FirstChild.NodeType == XmlNodeType.Text))
		{
			return node.FirstChild.Value;
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// The typed readers below share one pattern: they parse GetText with XmlConvert, and only a
	/// FormatException becomes a ReportException, so other exceptions pass through as they are.
	/// </summary>
	public bool Boolean(INamedItem element)
	{
		try
		{
			return XmlConvert.ToBoolean(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public byte Byte(INamedItem element)
	{
		try
		{
			return XmlConvert.ToByte(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public char Char(INamedItem element)
	{
		try
		{
			return XmlConvert.ToChar(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public DateTime DateTime(INamedItem element, string format)
	{
		try
		{
			return XmlConvert.ToDateTime(GetText(element), format);
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public decimal Decimal(INamedItem element)
	{
		try
		{
			return XmlConvert.ToDecimal(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public double Double(INamedItem element)
	{
		try
		{
			return XmlConvert.ToDouble(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public short Short(INamedItem element)
	{
		try
		{
			return XmlConvert.ToInt16(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public int Int(INamedItem element)
	{
		try
		{
			return XmlConvert.ToInt32(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public long Long(INamedItem element)
	{
		try
		{
			return XmlConvert.ToInt64(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public float Float(INamedItem element)
	{
		try
		{
			return XmlConvert.ToSingle(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}
	}

	public string String(INamedItem element)
	{
		string val = GetText(element);

		// A text that is longer than one character, starts with a backtick and is blank after it
		// loses that backtick. For "` " this returns " ", while a lone backtick is returned as it
		// stands.
		if (val != null && val.Length > 1 && val[0] == '`' && StringUtil.IsBlank(val.Substring(1, val.Length - 1)))
		{
			return val.Substring(1, val.Length - 1);
		}
		else
		{
			return val;
		}
	}

	public object Enum(Type enumType, INamedItem element)
	{
		try
		{
			return EnumDescription.GetValue(enumType, GetText(element), true);
		}
		catch (ArgumentException ae)
		{
			throw new ReportException(element, ae, GetText(element));
		}
	}

	public Color Color(INamedItem element)
	{
		// A colour with no known name was written as its Name, the ARGB value in hex.
		Color color = System.Drawing.Color.FromName(GetText(element));
		int argb;
		// Example: the text "ffff0000" is not a known name, so it is parsed as hexadecimal into
		// the int -65536. FromArgb then gives an opaque colour with red 255 and green and blue 0.
		// A known name such as "Red" returns the FromName result without parsing.
		return color.IsKnownColor || !int.TryParse(GetText(element), System.Globalization.NumberStyles.HexNumber, null, out argb) ? color : System.Drawing.Color.FromArgb(argb);
	}

	public Size Size(INamedItem element)
	{
		Size size = new Size();
		INamedItem child = GetElement(element, StringDecryptor.Decrypt("ᓀᓒᓍᓝᓑ"));
		size.Width = Int(child);
		child = GetElement(element, StringDecryptor.Decrypt("ᒱᓎᓒᓐᓑᓝ"));
		size.Height = Int(child);
		return size;
	}

	public SizeF SizeF(INamedItem element)
	{
		SizeF size = new SizeF();
		INamedItem child = GetElement(element, StringDecryptor.Decrypt("ᓀᓒᓍᓝᓑ"));
		size.Width = Float(child);
		child = GetElement(element, StringDecryptor.Decrypt("ᒱᓎᓒᓐᓑᓝ"));
		size.Height = Float(child);
		return size;
	}

	public virtual Guid Guid(INamedItem element)
	{
		// Goes through String, so a backtick-prefixed blank text is stripped before the Guid
		// constructor parses it.
		string guid = String(element);
		Guid result = System.Guid.Empty;
		try
		{
			result = new Guid(guid);
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, fe, GetText(element));
		}

		return result;
	}

	public byte[] BinHex(INamedItem element)
	{
		string hex = GetText(element);

		// A missing or non-text value is reported as a ReportException that wraps an
		// ArgumentNullException, rather than failing later in ToUpper.
		if (hex == null)
		{
			throw new ReportException(element,
				new ArgumentNullException(StringDecryptor.Decrypt("ᒷᓘᓍᓎᒽᓎᓡᓝ"), StringDecryptor.Decrypt("ᒬᓊᓗᓗᓘᓝᒉᓎᓡᓝᓛᓊᓌᓝᒉᒫᓒᓗᒱᓎᓡᒉᓍᓊᓝᓊᒉᓏᓛᓘᓖᒉᓗᓘᓍᓎ")),
				StringDecryptor.Decrypt("ᒷᓘᒉᓝᓎᓡᓝ"));
		}

		// Uppercasing lets HexDigitValue accept lowercase input while listing only 'A' to 'F'.
		hex = hex.ToUpper();

		// Each output byte takes two characters, so the array holds half the text length.
		int hexLen = hex.Length / 2;
		int hexEnd = hex.Length;
		byte[] raw = new byte[hexLen];
		int i = 0;

		try
		{
			int j = 0;

			for (i = 0; i < hexEnd; i += 2)
			{
				// Example: for "1AF0", the first pair gives (1 << 4) + 10 = 26 and the second
				// gives (15 << 4) + 0 = 240, so the result is {26, 240}.
				byte high = (byte) ((HexDigitValue(hex[i]) << 4) + HexDigitValue(hex[i + 1]));
				raw[j++] = high;
			}

			return raw;
		}
		catch (FormatException fe)
		{
			// i still holds the start of the pair that failed, so the report points at that
			// character position.
			throw new ReportException(element, fe, StringDecryptor.Decrypt("ᒲᓗᓍᓎᓡᒉᒦᒉ")+i.ToString());
		}
	}

	public PageSettings PageSettings(INamedItem element, PrinterSettings printerSettings)
	{
		// With no printer, or an invalid one, the element is not read and null is returned.
		// Otherwise each part is read from a named child, and GetElement throws if any of them is
		// missing.
		if (printerSettings != null && printerSettings.IsValid)
		{
			PageSettings settings = new PageSettings(printerSettings);
			settings.Color = Boolean(StringDecryptor.Decrypt("ᒬᓘᓕᓘᓛ"), element);
			settings.Landscape = Boolean(StringDecryptor.Decrypt("ᒵᓊᓗᓍᓜᓌᓊᓙᓎ"), element);
			settings.Margins = Margins(StringDecryptor.Decrypt("ᒶᓊᓛᓐᓒᓗᓜ"), element);
			settings.PaperSize = PaperSize(StringDecryptor.Decrypt("ᒹᓊᓙᓎᓛᒼᓒᓣᓎ"), element, printerSettings);
			settings.PaperSource = PaperSource(StringDecryptor.Decrypt("ᒹᓊᓙᓎᓛᒼᓘᓞᓛᓌᓎ"), element, printerSettings);
			settings.PrinterResolution = PrinterResolution(StringDecryptor.Decrypt("ᒹᓛᓒᓗᓝᓎᓛᒻᓎᓜᓘᓕᓞᓝᓒᓘᓗ"), element, printerSettings);

			return settings;
		}

		return null;
	}

	/// <summary>
	/// The named overloads first find the child called name, which throws if it is absent. They
	/// then parse it like the unnamed forms and add name to the ReportException.
	/// </summary>
	public bool Boolean(string name, INamedItem element)
	{
		element = GetElement(element, name);
		
		try
		{
			return XmlConvert.ToBoolean(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public byte Byte(string name, INamedItem element)
	{
		element = GetElement(element, name);
	
		try
		{
			return XmlConvert.ToByte(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public char Char(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return XmlConvert.ToChar(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public DateTime DateTime(string name, INamedItem element, string format)
	{
		element = GetElement(element, name);

		try
		{
			return XmlConvert.ToDateTime(GetText(element), format);
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public decimal Decimal(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return XmlConvert.ToDecimal(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public double Double(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return XmlConvert.ToDouble(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public short Short(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return XmlConvert.ToInt16(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public int Int(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return XmlConvert.ToInt32(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public long Long(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return XmlConvert.ToInt64(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public float Float(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return XmlConvert.ToSingle(GetText(element));
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	/// <summary>
	/// Unlike String(INamedItem), this returns the raw text without removing a leading backtick.
	/// </summary>
	public string String(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return GetText(element);
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public object Enum(string name, Type enumType, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return EnumDescription.GetValue(enumType, GetText(element), true);
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public Color Color(string name, INamedItem element)
	{
		element = GetElement(element, name);

		try
		{
			return Color(element);
		}
		catch (FormatException fe)
		{
			throw new ReportException(element, name, fe, GetText(element));
		}
	}

	public Size Size(string name, INamedItem element)
	{
		element = GetElement(element, name);
		Size size = new Size();
		INamedItem child = GetElement(element, StringDecryptor.Decrypt("ᓀᓒᓍᓝᓑ"));
		size.Width = Int(child);
		child = GetElement(element, StringDecryptor.Decrypt("ᒱᓎᓒᓐᓑᓝ"));
		size.Height = Int(child);
		return size;
	}

	public SizeF SizeF(string name, INamedItem element)
	{
		element = GetElement(element, name);
		SizeF size = new SizeF();
		INamedItem child = GetElement(element, StringDecryptor.Decrypt("ᓀᓒᓍᓝᓑ"));
		size.Width = Float(child);
		child = GetElement(element, StringDecryptor.Decrypt("ᒱᓎᓒᓐᓑᓝ"));
		size.Height = Float(child);
		return size;
	}

	public Guid Guid(string name, INamedItem element)
	{
		element = GetElement(element, name);
		return Guid(element);
	}

	public byte[] BinHex(string name, INamedItem element)
	{
		element = GetElement(element, name);
		return BinHex(element);
	}

	public PageSettings PageSettings(string name, INamedItem element, PrinterSettings printerSettings)
	{
		element = GetElement(element, name);
		return PageSettings(element, printerSettings);
	}

	public Margins Margins(string name, INamedItem element)
	{
		element = GetElement(element, name);
		Margins margins = new Margins();
		margins.Bottom = Int(StringDecryptor.Decrypt("ᒫᓘᓝᓝᓘᓖ"), element);
		margins.Top = Int(StringDecryptor.Decrypt("ᒽᓘᓙ"), element);
		margins.Left = Int(StringDecryptor.Decrypt("ᒵᓎᓏᓝ"), element);
		margins.Right = Int(StringDecryptor.Decrypt("ᒻᓒᓐᓑᓝ"), element);
		return margins;
	}

	public PaperSize PaperSize(string name, INamedItem element, PrinterSettings printerSettings)
	{
		element = GetElement(element, name);
		// Any failure while reading the kind, including a missing child or an unknown value, is
		// swallowed and leaves Letter in place.
		PaperKind kind = PaperKind.Letter;

		try
		{
			kind = ((PaperKind) Enum(StringDecryptor.Decrypt("ᒴᓒᓗᓍ"), typeof(PaperKind), element));
		}
		catch
		{
		}

		// A custom size is built from the stored values rather than looked up. The constructor
		// takes width before height, whatever order the children appear in.
		if (kind == PaperKind.Custom)
		{
			string paperName = String(StringDecryptor.Decrypt("ᒹᓊᓙᓎᓛᒷᓊᓖᓎ"), element);
			int height = Int(StringDecryptor.Decrypt("ᒱᓎᓒᓐᓑᓝ"), element);
			int width = Int(StringDecryptor.Decrypt("ᓀᓒᓍᓝᓑ"), element); 
			return new PaperSize(paperName, width, height);
		}

		// Other kinds return the first entry of the same kind that the printer lists, or null when
		// the printer has none.
		foreach (PaperSize ps in printerSettings.PaperSizes)
		{
			if (ps.Kind == kind)
			{
				return ps;
			}
		}

		return null;
	}

	public PaperSource PaperSource(string name, INamedItem element, PrinterSettings printerSettings)
	{
		element = GetElement(element, name);
		// Falls back to AutomaticFeed when the kind cannot be read.
		PaperSourceKind kind = PaperSourceKind.AutomaticFeed;

		try
		{
			kind = (PaperSourceKind) Enum(StringDecryptor.Decrypt("ᒴᓒᓗᓍ"), typeof(PaperSourceKind), element);
		}
		catch
		{
		}

		string sourceName = string.Empty;

		if (kind == PaperSourceKind.Custom)
		{
			sourceName = String(StringDecryptor.Decrypt("ᒼᓘᓞᓛᓌᓎᒷᓊᓖᓎ"), element);
		}

		foreach (PaperSource ps in printerSettings.PaperSources)
		{
			if (kind == ps.Kind)
			{
				// The first source of a non-custom kind wins. A custom kind must also match the
				// stored SourceName, so a printer without that named tray gives null.
				if (kind != PaperSourceKind.Custom)
				{
					return ps;
				}
				else
				{
					if (sourceName == ps.SourceName)
					{
						return ps;
					}
				}
			}
		}

		return null;
	}

	public PrinterResolution PrinterResolution(string name, INamedItem element, PrinterSettings printerSettings)
	{
		element = GetElement(element, name);
		// Falls back to High when the kind cannot be read; X and Y stay 0 unless the kind is
		// custom.
		PrinterResolutionKind kind = PrinterResolutionKind.High;

		try
		{
			kind = (PrinterResolutionKind) Enum(StringDecryptor.Decrypt("ᒴᓒᓗᓍ"), typeof(PrinterResolutionKind), element);
		}
		catch
		{
		}

		int x = 0;
		int y = 0;

		if (kind == PrinterResolutionKind.Custom)
		{
			x = Int(StringDecryptor.Decrypt("ᓁ"), element);
			y = Int(StringDecryptor.Decrypt("ᓂ"), element);
		}

		foreach (PrinterResolution pr in printerSettings.PrinterResolutions)
		{
			if (pr.Kind == kind)
			{
				if (kind != PrinterResolutionKind.Custom)
				{
					return pr;
				}
				else
				{
					// A custom resolution is used only when both X and Y equal the stored values
					// exactly; otherwise the search goes on and may end in null.
					if (pr.X == x && pr.Y == y)
					{
						return pr;
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Accepts only '0' to '9' and uppercase 'A' to 'F'. Any other character throws a
	/// FormatException with a decrypted message followed by that character, which BinHex turns into
	/// a ReportException.
	/// </summary>
	private int HexDigitValue(char ch)
	{
		switch(ch)
		{
			case '0': return 0;
			case '1': return 1;
			case '2': return 2;
			case '3': return 3;
			case '4': return 4;
			case '5': return 5;
			case '6': return 6;
			case '7': return 7;
			case '8': return 8;
			case '9': return 9;
			case 'A': return 10;
			case 'B': return 11;
			case 'C': return 12;
			case 'D': return 13;
			case 'E': return 14;
			case 'F': return 15;
			default: throw new FormatException(StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒱᓎᓡᒉᓌᓑᓊᓛᓊᓌᓝᓎᓛᒣ")+new string(ch, 1));
		}
	}
}
