/*
 * Renders template text into a StringBuilder by copying characters through and expanding tags that
 * begin with "[!". A "[!!name]" tag is replaced by a string value or by handler output looked up
 * in the current ConfigScope, which PushScope and PopScope layer. Any other "[!" tag drives
 * conditional blocks, whose state is kept on a stack of ConditionState frames. Named template
 * bodies, defined directly or read from files, are rendered the same way by AppendVariable. Values
 * are looked up as each tag is reached, so they must be defined before rendering.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

public class TemplateRenderer
{
	/// <summary>
	/// Innermost value scope. PushScope wraps it in a child and PopScope swaps back to the parent,
	/// so values defined between the two calls are dropped on pop.
	/// </summary>
	private ConfigScope stringReplacement;
	/// <summary>
	/// Template bodies keyed by name. Defining a name that already exists replaces its text.
	/// </summary>
	private Hashtable variableTable = new Hashtable();
	/// <summary>
	/// Stack of ConditionState frames for open conditional blocks. Because it is a field, it
	/// persists across RenderBody calls on the same instance.
	/// </summary>
	private Stack stackTable = new Stack();

	public TemplateRenderer()
	{
		stringReplacement = new ConfigScope(null);
	}

	public void LoadVariableFromFile(String filename, String variableName)
	{
		// Reads the whole file as one string. Its tags are not expanded until AppendVariable
		// renders it.
		StreamReader strread = new StreamReader(filename);
		String table = strread.ReadToEnd();
		strread.Close();
		variableTable[variableName] = table;
	}

	public void DefineVariable(String defaultVariable, String stringValue)
	{
		variableTable[defaultVariable] = stringValue;
	}

	public void DefineValue(String stringLiteral, String stringValue)
	{
		stringReplacement.SetString(stringLiteral, stringValue);
	}

	public void DefineValue(String stringLiteral, bool blnLogicalValue)
	{
		stringReplacement.SetBool(stringLiteral, blnLogicalValue);
	}

	public void DefineValue(String stringLiteral, FieldWriteHandler handler)
	{
		stringReplacement.SetObject(stringLiteral, handler);
	}

	public void PushScope()
	{
		stringReplacement = new ConfigScope(stringReplacement);
	}

	public void PopScope()
	{
		stringReplacement = stringReplacement.GetParent();
	}


	public void AppendVariable(String SourceVariable, StringBuilder target)
	{
		String strTemp = (String)variableTable[SourceVariable];
		if (null != strTemp)
		{
			// Stored text is rendered at append time, so tags inside it use the values and scope
			// current at that moment.
			this.RenderBody(strTemp, target);
		}
		else
		{
			throw new ArgumentException(StringDecryptor.Decrypt("ᒽᓎᓖᓙᓕᓊᓝᓎᒉ") + SourceVariable + StringDecryptor.Decrypt("ᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍ"), StringDecryptor.Decrypt("ᓝᓎᓖᓙᓕᓊᓝᓎᒷᓊᓖᓎ"));
		}
	}

	public void RenderText(String SourceDocument, StringBuilder target)
	{
		this.RenderBody(SourceDocument, target);
	}

	protected void RenderBody(String text, StringBuilder target)
	{
		int position = 0;
		// Each step either copies one character or lets the tag handlers return the index just
		// past what they consumed.
		while (position < text.Length)
		{
			char chrLetter = text[position];
			if (chrLetter == '[')
			{
				position = this.ProcessTagStart(text, position, target);
			}
			else
			{
				target.Append(chrLetter);
				position ++;
			}
		}
	}

	protected int ProcessTagStart(String text, int position, StringBuilder target)
	{
		// Steps past '['. If the next character is not '!', the returned index points at it, so it
		// is copied as ordinary text on the next loop turn. "[!!" goes to the value tag, and "[!"
		// followed by anything else goes to the conditional tag.
		position ++;
		char chrLetter = text[position];
		if ('!' == chrLetter)
		{
			position ++;
			chrLetter = text[position];
			if ('!' == chrLetter)
			{
				return this.ProcessVariableTag(text, position, target);
			}
			else
			{
				return this.ProcessConditionalTag(text, position, target);
			}
		}
		else
		{
			target.Append('[');
			return position;
		}
	}

	protected int ProcessVariableTag(String text, int position, StringBuilder target)
	{
		// Steps past the second '!' before reading the name.
		position ++;

		String strMacro;
		position = this.ReadTagName(text, position, out strMacro);

		// A string value wins over a handler of the same name. A handler receives this renderer,
		// the name and the output buffer.
		if (this.HasStringValue(strMacro))
		{
			String strValue = stringReplacement.GetString(strMacro);
			if (null != strValue)
			{
				target.Append(strValue);
			}
		}
		else if (stringReplacement.HasObject(strMacro))
		{
			FieldWriteHandler handler = stringReplacement.GetObject(strMacro);
			if (null != handler)
			{
				handler(this, strMacro, target);
			}
		}
		else
		{
			throw new NullReferenceException(StringDecryptor.Decrypt("ᒿᓊᓛᓒᓊᓋᓕᓎᒉᒐ") + strMacro + StringDecryptor.Decrypt("ᒐᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍᒊ"));
		}

		return position;
	}

	/// <summary>
	/// ConfigScope has no string test and GetString throws for a name that no scope holds, so a
	/// missing value reads as false here and the handler entries are still reached.
	/// </summary>
	private bool HasStringValue(String strMacro)
	{
		try
		{
			return null != stringReplacement.GetString(strMacro);
		}
		catch (NullReferenceException)
		{
			return false;
		}
	}

	protected int ProcessConditionalTag(String text, int position, StringBuilder target)
	{
		ConditionState fState;

		while (true)
		{
			String strVariable;
			bool fNegate;
			String strArgument;
			position = this.ReadConditionArguments(text, position, out strVariable, out fNegate, out strArgument);
			// Keywords are compared in lower case, so their case in the template does not matter.
			strVariable = strVariable.ToLower();

			ConditionState frame = this.CurrentCondition();

			// In a frame, active true means text is being skipped and taken true means no further
			// branch may render. Example: with a rendering parent and a true condition the frame
			// is (false, true), so the block's text is output; a false condition gives (true,
			// false), skipping until a later branch; a skipping parent gives (true, true).
			if (strVariable == StringDecryptor.Decrypt("ᓒᓏ"))
			{
				fState = new ConditionState(frame.GetActive(), false);
				if (!frame.GetActive())
				{
					Boolean fLogicalValue = this.EvaluateCondition(strArgument, fNegate);
					if (fLogicalValue)
					{
						fState.SetActive(false);
						fState.SetTaken(true);
					}
					else
					{
						fState.SetActive(true);
						fState.SetTaken(false);
					}
				}
				else
				{
					fState.SetActive(true);
					fState.SetTaken(true);
				}
				this.stackTable.Push(fState);
				frame = fState;
			}
			else if (strVariable == StringDecryptor.Decrypt("ᓎᓕᓜᓎᓒᓏ"))
			{
				// Only a skipped block with no branch taken evaluates this argument. A branch that
				// was rendering switches to skipping, and a block already taken while skipping
				// stays skipped.
				if (frame.GetActive() && !frame.GetTaken())
				{
					Boolean fLogicalValue = this.EvaluateCondition(strArgument, fNegate);
					if (fLogicalValue)
					{
						frame.SetActive(false);
						frame.SetTaken(true);
					}
				}
				else if (!frame.GetActive())
				{
					frame.SetActive(true);
				}
			}
			else if (strVariable == StringDecryptor.Decrypt("ᓎᓕᓜᓎ"))
			{
				// Works like the previous branch but evaluates nothing, so it renders when the
				// block is being skipped and no branch is taken yet.
				if (frame.GetActive() && !frame.GetTaken())
				{
					frame.SetActive(false);
					frame.SetTaken(true);
				}
				else if (!frame.GetActive())
				{
					frame.SetActive(true);
				}
			}
			else if (strVariable == StringDecryptor.Decrypt("ᓎᓗᓍᓒᓏ"))
			{
				// After the pop, the enclosing frame decides. With an empty stack,
				// CurrentCondition returns a rendering frame (false, false).
				this.stackTable.Pop();
				frame = this.CurrentCondition();
			}

			// An unrecognised keyword changes no frame and is simply consumed.
			Boolean fSkip = false;
			if (frame != null)
			{
				fSkip = frame.GetActive();
			}

			if (!fSkip)
			{
				break;
			}

			// While skipping, text up to the next conditional tag is discarded and the loop reads
			// that tag. One call can therefore consume several tags and the text between them.
			position = this.SkipToNextTag(text, position);
		}

		return position;
	}

	protected int ReadTagName(String text, int position, out String strVariable)
	{
		position = this.SkipWhitespace(text, position);
		StringBuilder command = new StringBuilder(20);
		// Names are letters, digits and underscores; anything else before ']' is passed over.
		// Example: "[!!title x]" yields "title" and returns the index after ']'.
		while (Char.IsLetterOrDigit(text, position) || '_' == text[position])
		{
			command.Append(text[position ++]);
		}
		while (']' != text[position])
		{
			position ++;
		}

		strVariable = command.ToString();
		return ++position;
	}

	protected int ReadConditionArguments(String text, int position, out String strVariable, out Boolean fNegate, out String strArgument)
	{
		strArgument = null;
		fNegate = false;

		StringBuilder command = new StringBuilder();
		// The keyword is the run of letters and digits here. After whitespace, ']' means there is
		// no argument, and '!' marks negation before the argument name.
		while (Char.IsLetterOrDigit(text, position))
		{
			command.Append(text[position ++]);
		}
		strVariable = command.ToString();

		position = this.SkipWhitespace(text, position);

		Boolean fArgument = true;
		if (text[position] == ']')
		{
			++ position;
			fArgument = false;
		}
		else if (text[position] == '!')
		{
			fNegate = true;
			++ position;
		}

		if (fArgument)
		{
			position = this.ReadTagName(text, position, out strArgument);
		}

		// Steps over trailing whitespace, then over one of two closing markers from
		// StringDecryptor if either is found.
		while (!String.Equals(text.Substring(position, 2), StringDecryptor.Decrypt("ᑶᑳ"))
			&& !String.Equals(text.Substring(position, 1), StringDecryptor.Decrypt("ᑳ"))
			&&  Char.IsWhiteSpace(text, position))
		{
			++ position;
		}
		if (String.Equals(text.Substring(position, 2), StringDecryptor.Decrypt("ᑶᑳ")))
		{
			position +=2;
		}
		else if (String.Equals(text.Substring(position, 1), StringDecryptor.Decrypt("ᑳ")))
		{
			position ++;
		}
		return position;
	}

	protected int SkipWhitespace(String text, int position)
	{
		while (Char.IsWhiteSpace(text, position))
		{
			position ++;
		}
		return position;
	}

	protected ConditionState CurrentCondition()
	{
		ConditionState frame;
		if (stackTable.Count > 0)
		{
			frame = (ConditionState)stackTable.Peek();
		}
		else
		{
			// Frame for the empty stack. It is not pushed, and it means render with nothing taken.
			frame = new ConditionState(false, false);
		}

		return frame;
	}

	protected ConditionState PopCondition()
	{
		return (ConditionState)stackTable.Pop();
	}


	protected Boolean EvaluateCondition(String Subject, Boolean Negate)
	{
		// The result is true exactly when the stored flag differs from Negate. A false flag with
		// Negate gives true, and a true flag with Negate gives false.
		Boolean fExists = stringReplacement.GetBool(Subject);

		if (!fExists || Negate)
		{
			if (!fExists)
			{
				return Negate;
			}
			return false;
		}

		return true;
	}

	protected int SkipToNextTag(String text, int position)
	{
		while (true)
		{
			// Finds the next "[!" followed by a letter and returns the index of that letter. "[!!"
			// value tags and a plain '[' are passed over.
			while (text[position] != '[')
			{
				position ++;
			}
			if ('!' == text[++position])
			{
				if (char.IsLetter(text[++position]))
				{
					break;
				}
			}
		}

		return position;
	}

	/// <summary>
	/// State of one conditional block: active marks that its text is being skipped, and taken marks
	/// that no further branch may render.
	/// </summary>
	protected class ConditionState
	{
		private bool active;
		private bool taken;

		public ConditionState(bool active, bool taken)
		{
			this.active = active;
			this.taken = taken;
		}

		public bool GetActive()
		{
			return active;
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public bool GetTaken()
		{
			return taken;
		}

		public void SetTaken(bool value)
		{
			taken = value;
		}
	}
}
