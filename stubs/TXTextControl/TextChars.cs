// Working replacement: the characters of an editor's text (1-based) and the input position.
using System.Collections;

namespace TXTextControl
{
	public class TextChar
	{
		private char character;
		private int number;

		internal TextChar(char character, int number)
		{
			this.character = character;
			this.number = number;
		}

		public char Char
		{
			get { return character; }
		}

		/// <summary>1-based position of the character.</summary>
		public int Number
		{
			get { return number; }
		}
	}

	public class TextCharCollection : IEnumerable
	{
		private TextControlBase owner;

		internal TextCharCollection(TextControlBase owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return owner.CurrentText.Length; }
		}

		/// <summary>The character at the 1-based position.</summary>
		public TextChar this[int number]
		{
			get { return new TextChar(owner.CurrentText[number - 1], number); }
		}

		public IEnumerator GetEnumerator()
		{
			string text = owner.CurrentText;
			for (int i = 0; i < text.Length; i++)
			{
				yield return new TextChar(text[i], i + 1);
			}
		}
	}

	public class InputPosition
	{
		private int textPosition;
		private int line;
		private int column;

		internal InputPosition(int textPosition, int line, int column)
		{
			this.textPosition = textPosition;
			this.line = line;
			this.column = column;
		}

		/// <summary>0-based position of the caret in the text.</summary>
		public int TextPosition
		{
			get { return textPosition; }
		}

		/// <summary>1-based line of the caret.</summary>
		public int Line
		{
			get { return line; }
		}

		/// <summary>0-based column of the caret.</summary>
		public int Column
		{
			get { return column; }
		}
	}
}
