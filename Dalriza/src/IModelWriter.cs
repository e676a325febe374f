/*
 * Defines a tag-based serialization contract for a tree of model elements. IModelWriter emits
 * nested elements and lists, with each value labelled by a tag. IModelReader walks the stored tree
 * through INamedItem nodes and reads typed values either from a node itself or from the child with
 * a given tag under a parent. IExtraFieldHandler is given field data by tag and version number.
 * Start and End calls nest, so every StartModelElement needs its EndModelElement and every
 * StartList its EndList, closed in reverse order of opening.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;

#region ISerializable interfaces

public interface IModelWriter
{
	void StartModelElement(IFieldSerializer modelData, bool suppressChildren);
	void EndModelElement(bool saving);

	void StartList(string tag);
	void EndList();

	void Write(string tag, string value); //String
	void Write(string tag, IFieldSerializer value); //Model
	/// <summary>
	/// Writes a whole enumerable under one tag, with extraArgument passed alongside; the signature
	/// leaves the element type open.
	/// </summary>
	void Write(string tag, string extraArgument, System.Collections.IEnumerable collection);

	void Write(string tag, System.Boolean value);
	void Write(string tag, System.Byte value);
	void Write(string tag, System.Char value);
	/// <summary>
	/// A reader should pass the same format string to DateTime so that the text written here parses
	/// back.
	/// </summary>
	void Write(string tag, System.DateTime value, string format);
	void Write(string tag, System.Decimal value);
	void Write(string tag, System.Double value);
	void Write(string tag, System.Int16 value);
	void Write(string tag, System.Int32 value);
	void Write(string tag, System.Int64 value);
	void Write(string tag, System.Single value);

	/// <summary>
	/// Enums are written untyped, so reading one back needs its concrete Type through Enum.
	/// </summary>
	void Write(string tag, System.Enum value); //user defined enum
	
	void Write(string tag, System.Drawing.Color value);
	void Write(string tag, System.Drawing.Size value);
	void Write(string tag, System.Drawing.SizeF value);
	/// <summary>
	/// Byte arrays are read back through BinHex.
	/// </summary>
	void Write(string tag, System.Byte [] value);
	/// <summary>
	/// On the reader side, Margins, PaperSize, PaperSource and PrinterResolution exist only in the
	/// tag-under-parent form, and all of them except Margins also need a PrinterSettings.
	/// </summary>
	void Write(string tag, PageSettings value);
	void Write(string tag, Margins value);
	void Write(string tag, PaperSize value);
	void Write(string tag, PaperSource value);
	void Write(string tag, PrinterResolution value);
	void Write(string tag, System.Guid value);
}

#endregion

public interface IModelReader
{
	/// <summary>
	/// This form reports through its bool whether a child was found and hands it back through ref;
	/// the next overload returns the node directly.
	/// </summary>
	bool GetElement(INamedItem element, string tag, ref INamedItem child);
	INamedItem GetElement(INamedItem element, string tag);
	/// <summary>
	/// Children are enumerated by calling GetFirstChild, then GetNextChild(parent, current) for
	/// each next sibling; both take nodes, not indexes.
	/// </summary>
	INamedItem GetFirstChild(INamedItem element);
	INamedItem GetNextChild(INamedItem parentElement, INamedItem element);
	string GetSerializationType(INamedItem element);


	/// <summary>
	/// These three turn stored nodes back into IFieldSerializer objects; ReadElement fills an
	/// existing child from a parent node.
	/// </summary>
	IFieldSerializer CreateElement(INamedItem parent);
	void ReadElement(IFieldSerializer child, INamedItem parent);
	IFieldSerializer ExtractElement(INamedItem element);

	string GetText(INamedItem element);

	/// <summary>
	/// Element-form readers parse the value of the node they are given.
	/// </summary>
	System.Boolean Boolean(INamedItem element);
	System.Byte Byte(INamedItem element);
	System.Char Char(INamedItem element);
	System.DateTime DateTime(INamedItem element, string format);
	System.Decimal Decimal(INamedItem element);
	System.Double Double(INamedItem element);
	System.Int16 Short(INamedItem element);
	System.Int32 Int(INamedItem element);
	System.Int64 Long(INamedItem element);
	System.Single Float(INamedItem element);
	System.String String(INamedItem element);
	System.Object Enum(Type enumType, INamedItem element);
	System.Drawing.Color Color(INamedItem element);
	System.Drawing.Size Size(INamedItem element);
	System.Drawing.SizeF SizeF(INamedItem element);
	System.Guid Guid(INamedItem element);
	System.Byte [] BinHex(INamedItem element);
	PageSettings PageSettings(INamedItem element, PrinterSettings printerSettings);


	/// <summary>
	/// Tag-form readers take a parent node and a tag instead of the value node itself.
	/// </summary>
	System.Boolean Boolean(string tag, INamedItem parent);
	System.Byte Byte(string tag, INamedItem parent);
	System.Char Char(string tag, INamedItem parent);
	System.DateTime DateTime(string tag, INamedItem parent, string format);
	System.Decimal Decimal(string tag, INamedItem parent);
	System.Double Double(string tag, INamedItem parent);
	System.Int16 Short(string tag, INamedItem parent);
	System.Int32 Int(string tag, INamedItem parent);
	System.Int64 Long(string tag, INamedItem parent);
	System.Single Float(string tag, INamedItem parent);
	System.String String(string tag, INamedItem parent);
	System.Object Enum(string tag, Type enumType, INamedItem parent);
	System.Drawing.Color Color(string tag, INamedItem parent);
	System.Drawing.Size Size(string tag, INamedItem parent);
	System.Drawing.SizeF SizeF(string tag, INamedItem parent);
	System.Guid Guid(string tag, INamedItem parent);
	System.Byte [] BinHex(string tag, INamedItem parent);
	PageSettings PageSettings(string tag, INamedItem parent, PrinterSettings printerSettings);
	Margins Margins(string tag, INamedItem parent);
	PaperSize PaperSize(string tag, INamedItem parent, PrinterSettings printerSettings);
	PaperSource PaperSource(string tag, INamedItem parent, PrinterSettings printerSettings);
	PrinterResolution PrinterResolution(string tag, INamedItem parent, PrinterSettings printerSettings);
}

#region Platform serialization

public interface IExtraFieldHandler
{
	/// <summary>
	/// SetExtraFieldData returns nothing, while the two bool methods return a result to the caller,
	/// and SetMismatchedFieldVersionData can replace the value through ref.
	/// </summary>
	void SetExtraFieldData(string tag, int version, object value);
	bool SetMismatchedFieldVersionData(string tag, int version, ref object value);
	bool InitializeMissingField(string tag, int version, bool valueWasFound);
}


#endregion
