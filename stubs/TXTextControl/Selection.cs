// Working replacement: the selected text of a TextControl and its formatting. A Selection made
// with new Selection() belongs to no control and only keeps the formatting values set on it.
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
	/// <summary>List formatting of paragraphs: bulleted, numbered or neither, and the bullet indent in pixels.</summary>
	public class ListFormat
	{
		private ListType type;
		private int bulletIndent;

		public ListType Type
		{
			get { return type; }
			set { type = value; }
		}

		public int BulletIndent
		{
			get { return bulletIndent; }
			set { bulletIndent = value; }
		}

		internal ListFormat Copy()
		{
			return (ListFormat)MemberwiseClone();
		}
	}

	/// <summary>Paragraph formatting: alignment and indents in pixels.</summary>
	public class ParagraphFormat
	{
		private HorizontalAlignment alignment;
		private int leftIndent;
		private int rightIndent;
		private int hangingIndent;

		public HorizontalAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

		public int LeftIndent
		{
			get { return leftIndent; }
			set { leftIndent = value; }
		}

		public int RightIndent
		{
			get { return rightIndent; }
			set { rightIndent = value; }
		}

		public int HangingIndent
		{
			get { return hangingIndent; }
			set { hangingIndent = value; }
		}

		internal ParagraphFormat Copy()
		{
			return (ParagraphFormat)MemberwiseClone();
		}
	}

	public class Selection
	{
		private TextControlBase owner;

		// Values of a selection that belongs to no control.
		private string formattingStyle = string.Empty;
		private ListFormat listFormat = new ListFormat();
		private ParagraphFormat paragraphFormat = new ParagraphFormat();
		private int baseline;
		private bool bold;
		private string fontName = string.Empty;
		private float fontSize;
		private Color foreColor = Color.Black;
		private bool italic;
		private bool strikeout;
		private Color textBackColor = Color.Empty;
		private FontUnderlineStyle underline;

		public Selection()
		{
		}

		internal Selection(TextControlBase owner)
		{
			this.owner = owner;
		}

		/// <summary>0-based position of the first selected character.</summary>
		public int Start
		{
			get { return owner == null ? 0 : owner.SelectionStart; }
			set
			{
				if (owner != null)
				{
					owner.SelectionStart = value;
					owner.SelectionLength = 0;
				}
			}
		}

		public int Length
		{
			get { return owner == null ? 0 : owner.SelectionLength; }
			set
			{
				if (owner != null)
				{
					owner.SelectionLength = value;
				}
			}
		}

		/// <summary>The selected text; setting it replaces the selection.</summary>
		public string Text
		{
			get { return owner == null ? string.Empty : owner.SelectedText; }
			set
			{
				if (owner != null)
				{
					owner.SelectedText = value ?? string.Empty;
				}
			}
		}

		/// <summary>The name of the style last applied through the selection; the editor keeps no style sheet.</summary>
		public string FormattingStyle
		{
			get { return owner == null ? formattingStyle : owner.FormattingStyleName; }
			set
			{
				if (owner == null)
				{
					formattingStyle = value;
				}
				else
				{
					owner.FormattingStyleName = value;
				}
			}
		}

		public ListFormat ListFormat
		{
			get
			{
				if (owner == null)
				{
					return listFormat;
				}
				ListFormat kept = owner.GetParagraph(owner.ListFormats);
				if (kept != null)
				{
					return kept.Copy();
				}
				ListFormat format = new ListFormat();
				format.Type = owner.SelectionBullet ? ListType.Bulleted : ListType.None;
				format.BulletIndent = owner.BulletIndent;
				return format;
			}
			set
			{
				if (value == null)
				{
					return;
				}
				if (owner == null)
				{
					listFormat = value;
					return;
				}
				owner.SetParagraphs(owner.ListFormats, value.Copy);
				owner.SelectionBullet = value.Type == ListType.Bulleted;
				owner.BulletIndent = value.BulletIndent;
			}
		}

		public ParagraphFormat ParagraphFormat
		{
			get
			{
				if (owner == null)
				{
					return paragraphFormat;
				}
				ParagraphFormat kept = owner.GetParagraph(owner.ParagraphFormats);
				if (kept != null)
				{
					return kept.Copy();
				}
				ParagraphFormat format = new ParagraphFormat();
				format.Alignment = (HorizontalAlignment)owner.SelectionAlignment;
				format.LeftIndent = owner.SelectionIndent;
				format.RightIndent = owner.SelectionRightIndent;
				format.HangingIndent = owner.SelectionHangingIndent;
				return format;
			}
			set
			{
				if (value == null)
				{
					return;
				}
				if (owner == null)
				{
					paragraphFormat = value;
					return;
				}
				owner.SetParagraphs(owner.ParagraphFormats, value.Copy);
				// Justified paragraphs are shown left-aligned here, unlike TX Text Control, which
				// justifies them.
				owner.SelectionAlignment = value.Alignment == HorizontalAlignment.Justify ? System.Windows.Forms.HorizontalAlignment.Left : (System.Windows.Forms.HorizontalAlignment)value.Alignment;
				owner.SelectionIndent = value.LeftIndent;
				owner.SelectionRightIndent = value.RightIndent;
				owner.SelectionHangingIndent = value.HangingIndent;
			}
		}

		/// <summary>Raise (positive) or lowering of the text from the baseline, in pixels.</summary>
		public int Baseline
		{
			get { return owner == null ? baseline : owner.SelectionCharOffset; }
			set
			{
				if (owner == null)
				{
					baseline = value;
				}
				else
				{
					owner.SelectionCharOffset = value;
				}
			}
		}

		public bool Bold
		{
			get { return owner == null ? bold : HasStyle(FontStyle.Bold); }
			set
			{
				if (owner == null)
				{
					bold = value;
				}
				else
				{
					SetStyle(FontStyle.Bold, value);
				}
			}
		}

		public bool Italic
		{
			get { return owner == null ? italic : HasStyle(FontStyle.Italic); }
			set
			{
				if (owner == null)
				{
					italic = value;
				}
				else
				{
					SetStyle(FontStyle.Italic, value);
				}
			}
		}

		public bool Strikeout
		{
			get { return owner == null ? strikeout : HasStyle(FontStyle.Strikeout); }
			set
			{
				if (owner == null)
				{
					strikeout = value;
				}
				else
				{
					SetStyle(FontStyle.Strikeout, value);
				}
			}
		}

		public FontUnderlineStyle Underline
		{
			get
			{
				if (owner == null)
				{
					return underline;
				}
				return HasStyle(FontStyle.Underline) ? FontUnderlineStyle.Single : FontUnderlineStyle.None;
			}
			set
			{
				if (owner == null)
				{
					underline = value;
				}
				else
				{
					// Every underline style other than None becomes a single underline here, and
					// the getter can only give Single or None, unlike TX Text Control, which keeps
					// the chosen style.
					SetStyle(FontStyle.Underline, value != FontUnderlineStyle.None);
				}
			}
		}

		public string FontName
		{
			get
			{
				if (owner == null)
				{
					return fontName;
				}
				Font font = owner.SelectionFont;
				return font == null ? string.Empty : font.Name;
			}
			set
			{
				if (owner == null)
				{
					fontName = value;
					return;
				}
				if (string.IsNullOrEmpty(value))
				{
					return;
				}
				Font font = CurrentFont;
				owner.SelectionFont = new Font(value, font.Size, font.Style);
			}
		}

		/// <summary>The font size in points.</summary>
		public float FontSize
		{
			get
			{
				if (owner == null)
				{
					return fontSize;
				}
				Font font = owner.SelectionFont;
				return font == null ? 0 : font.SizeInPoints;
			}
			set
			{
				if (owner == null)
				{
					fontSize = value;
					return;
				}
				if (value <= 0)
				{
					return;
				}
				Font font = CurrentFont;
				owner.SelectionFont = new Font(font.FontFamily, value, font.Style, GraphicsUnit.Point);
			}
		}

		public Color ForeColor
		{
			get { return owner == null ? foreColor : owner.SelectionColor; }
			set
			{
				if (owner == null)
				{
					foreColor = value;
				}
				else
				{
					owner.SelectionColor = value;
				}
			}
		}

		public Color TextBackColor
		{
			get { return owner == null ? textBackColor : owner.SelectionBackColor; }
			set
			{
				if (owner == null)
				{
					textBackColor = value;
				}
				else
				{
					owner.SelectionBackColor = value;
				}
			}
		}

		/// <summary>Puts the content in place of the selection.</summary>
		public void Load(byte[] data, BinaryStreamType type)
		{
			if (owner != null)
			{
				// The format argument is ignored here, unlike TX Text Control, which reads the
				// data in the format it names.
				owner.InsertInternal(data);
			}
		}

		public void Load(string data, StringStreamType type)
		{
			if (owner == null)
			{
				return;
			}
			// Every format other than plain text is loaded as RTF here, unlike TX Text Control,
			// which reads each format, such as HTML, as what it is.
			if (type == StringStreamType.PlainText)
			{
				owner.SelectedText = data ?? string.Empty;
			}
			else
			{
				owner.SelectedRtf = data ?? string.Empty;
			}
		}

		/// <summary>The font of the selection, or of the control when the selection mixes fonts.</summary>
		private Font CurrentFont
		{
			get { return owner.SelectionFont ?? owner.Font; }
		}

		private bool HasStyle(FontStyle style)
		{
			Font font = owner.SelectionFont;
			return font != null && (font.Style & style) == style;
		}

		private void SetStyle(FontStyle style, bool on)
		{
			Font font = CurrentFont;
			FontStyle newStyle = on ? font.Style | style : font.Style & ~style;
			if (newStyle != font.Style)
			{
				owner.SelectionFont = new Font(font, newStyle);
			}
		}
	}
}
