// Working replacement: the formats, options and modes of the rich-text editor.
using System;

namespace TXTextControl
{
	/// <summary>File formats of TextControl.Save(path, type).</summary>
	public enum StreamType
	{
		RichTextFormat,
		PlainText,
		InternalFormat,
		InternalUnicodeFormat,
		WordprocessingML,
		XMLFormat
	}

	/// <summary>Formats of text held in a string.</summary>
	public enum StringStreamType
	{
		RichTextFormat,
		PlainText,
		InternalUnicodeFormat
	}

	/// <summary>Formats of text held in a byte array. InternalFormat keeps the hypertext links.</summary>
	public enum BinaryStreamType
	{
		InternalFormat
	}

	[Flags]
	public enum FindOptions
	{
		None = 0,
		MatchCase = 1,
		MatchWholeWord = 2,
		Reverse = 4,
		NoHighlight = 8,
		NoMessageBox = 16
	}

	public enum FontUnderlineStyle
	{
		None,
		Single
	}

	public enum BorderStyle
	{
		None,
		FixedSingle,
		Fixed3D
	}

	public enum EditMode
	{
		Edit,
		ReadOnly,
		ReadAndSelect
	}

	/// <summary>How the text is laid out; the editor shows one continuous page in every mode.</summary>
	public enum ViewMode
	{
		Normal,
		PageView,
		SimpleControl
	}

	public enum ListType
	{
		None,
		Bulleted,
		Numbered
	}

	/// <summary>Paragraph alignment; the first three have WinForms' HorizontalAlignment values.</summary>
	public enum HorizontalAlignment
	{
		Left,
		Right,
		Center,
		Justify
	}
}
