/*
 * Splits text into an array of lines, or keeps it as one line when splitting is off, and keeps a
 * stack of indent widths so each new indent maps to a nesting depth. Two regular expressions are
 * built once on first use and shared by every instance. TrackIndentLevel keeps its state between
 * calls, so lines must be fed to it in reading order.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

#region class LineSplitter

/// <summary>
/// Splits text into lines and keeps track of the indent levels met while reading them.
/// </summary>
public class LineSplitter
{
	#region Constructors

	public LineSplitter(string text, bool splitLines)
	{
		_splitLines = splitLines;
		if (splitLines)
		{
			// The platform line separator is replaced by a decoded value before the split, which
			// happens on carriage returns only.
			string normalized = text.Replace(AppInfo.LineSeparator, StringDecoder.Decode("ᑶ"));
			_lines = normalized.Split(new char[] { '\r' });
			return;
		}
		// With splitting off, the whole text stays as a single element, so the array is never
		// empty.
		_lines = new string[] { text };
	}

	#endregion

	#region Properties

	/// <summary>
	/// Built on first access and then reused by every instance through the static field.
	/// </summary>
	private static Regex LinePattern
	{
		get
		{
			if (_linePattern == null)
			{
				_linePattern = new Regex(StringDecoder.Decode("ᒑᒨᒥᓒᓗᓍᓎᓗᓝᓊᓝᓒᓘᓗᒧᓅᓜᒓᒒᒑᒨᒥᓝᓊᓜᓔᒧᒗᒓᒒ"));
			}
			return _linePattern;
		}
	}

	private static Regex ExtendedLinePattern
	{
		get
		{
			if (_extendedLinePattern == null)
			{
				_extendedLinePattern = new Regex(StringDecoder.Decode("ᒑᒨᒥᓒᓗᓍᓎᓗᓝᓊᓝᓒᓘᓗᒧᓅᓜᒓᒒᒑᒨᒥᓝᓊᓜᓔᒧᒗᒓᒒᓅᓜᒓᓅᒌᓅᒌᓅᓜᒓᒑᒨᒥᓗᓘᓝᓎᓜᒧᒗᒓᒒ"));
			}
			return _extendedLinePattern;
		}
	}

	#endregion

	#region Functions

	/// <summary>
	/// Records the indent of the current line and returns its depth within the indents seen so far.
	/// </summary>
	protected int TrackIndentLevel(int indent)
	{
		// A negative current indent means no line has been seen yet, so the first indent becomes
		// depth 0 whatever its width.
		if (_currentIndent < 0)
		{
			_currentIndent = indent;
			_indents.Push(indent);
			return 0;
		}
		if (indent > _currentIndent)
		{
			_currentIndent = indent;
			_indents.Push(_currentIndent);
			return _indents.Count - 1;
		}
		if (indent == _currentIndent)
		{
			return _indents.Count - 1;
		}

		// Dedent: pops wider indents until one matches or is narrower. For pushes of 0, 4 and 8,
		// an indent of 4 pops 8 and returns 1; an indent of 2 would then pop 4 and push 2 above 0,
		// also returning 1.
		while (_indents.Count > 0)
		{
			int previousIndent = (int) _indents.Peek();
			if (indent == previousIndent)
			{
				_currentIndent = indent;
				return _indents.Count - 1;
			}
			if (indent > previousIndent)
			{
				_indents.Push(indent);
				_currentIndent = indent;
				return _indents.Count - 1;
			}
			_indents.Pop();
		}

		// The stack emptied because the indent is narrower than every recorded one, so it starts a
		// new base at depth 0.
		_currentIndent = indent;
		_indents.Push(indent);
		return _indents.Count - 1;
	}

	#endregion

	#region Data members

	private static Regex _linePattern;
	private static Regex _extendedLinePattern;
	private string[] _lines;
	private int _lineIndex;
	private bool _splitLines;
	private int _currentIndent = -1;
	private Stack _indents = new Stack();

	#endregion
}
#endregion
