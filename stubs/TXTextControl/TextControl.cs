// Working replacement: the rich-text editor, built on WinForms' RichTextBox. It loads and saves
// rich text (RTF) and plain text, keeps hypertext links over ranges of its text and paragraph and
// list formats by paragraph, shows font, paragraph and list dialogs, finds text and prints.
// InternalFormat is RTF with the link table, so links survive a copy through it; RTF and plain
// text keep the text and its look but not the links. WordprocessingML and XMLFormat files
// hold the plain paragraphs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TXTextControl
{
	public class TextControlBase : RichTextBox
	{
		private static readonly XNamespace WordNamespace = "http://schemas.microsoft.com/office/word/2003/wordml";

		private Selection selection;
		private HypertextLinkCollection hypertextLinks;
		private TextCharCollection textChars;
		private string cachedText;
		private string lastText = string.Empty;
		private TXTextControl.BorderStyle borderStyle = TXTextControl.BorderStyle.Fixed3D;
		private EditMode editMode = EditMode.Edit;
		private ViewMode viewMode = ViewMode.Normal;
		private string formattingStyleName = string.Empty;
		private string printText;

		// The paragraph and list formats set through the selection, by paragraph number. The
		// RichTextBox shows what it can of them: it has no full alignment or numbering, and
		// Mono's keeps no bullets or indents.
		internal readonly Dictionary<int, ParagraphFormat> ParagraphFormats = new Dictionary<int, ParagraphFormat>();
		internal readonly Dictionary<int, ListFormat> ListFormats = new Dictionary<int, ListFormat>();

		public event EventHandler Changed;

		public event EventHandler<HypertextLinkEventArgs> HypertextLinkClicked;

		public TextControlBase()
		{
			// Only links added through HypertextLinks are links.
			this.DetectUrls = false;
			selection = new Selection(this);
			hypertextLinks = new HypertextLinkCollection(this);
			textChars = new TextCharCollection(this);
		}

		public Selection Selection
		{
			get { return selection; }
		}

		public HypertextLinkCollection HypertextLinks
		{
			get { return hypertextLinks; }
		}

		public TextCharCollection TextChars
		{
			get { return textChars; }
		}

		public InputPosition InputPosition
		{
			get
			{
				int position = SelectionStart;
				int line = GetLineFromCharIndex(position);
				int column = position - GetFirstCharIndexFromLine(line);
				return new InputPosition(position, line + 1, column);
			}
		}

		public new TXTextControl.BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				switch (value)
				{
					case TXTextControl.BorderStyle.None:
						base.BorderStyle = System.Windows.Forms.BorderStyle.None;
						break;
					case TXTextControl.BorderStyle.FixedSingle:
						base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
						break;
					default:
						base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
						break;
				}
			}
		}

		/// <summary>ReadOnly and ReadAndSelect keep the text from being changed by the user.</summary>
		public EditMode EditMode
		{
			get { return editMode; }
			set
			{
				editMode = value;
				ReadOnly = value != EditMode.Edit;
			}
		}

		/// <summary>Kept for the caller; the text is shown as one continuous page in every mode.</summary>
		public ViewMode ViewMode
		{
			get { return viewMode; }
			set { viewMode = value; }
		}

		public bool CanCopy
		{
			get { return SelectionLength > 0; }
		}

		/// <summary>Whether the clipboard holds text that can be pasted here.</summary>
		public new bool CanPaste
		{
			get
			{
				if (ReadOnly)
				{
					return false;
				}
				try
				{
					return Clipboard.ContainsText(TextDataFormat.Rtf) || Clipboard.ContainsText(TextDataFormat.UnicodeText) || Clipboard.ContainsText();
				}
				catch (System.Runtime.InteropServices.ExternalException)
				{
					return false;
				}
			}
		}

		internal string FormattingStyleName
		{
			get { return formattingStyleName; }
			set { formattingStyleName = value ?? string.Empty; }
		}

		/// <summary>The text, read from the control once per change.</summary>
		internal string CurrentText
		{
			get
			{
				if (cachedText == null)
				{
					cachedText = Text;
				}
				return cachedText;
			}
		}

		/// <summary>The number of the paragraph that the 0-based position lies in.</summary>
		private int ParagraphAt(int position)
		{
			return CountParagraphBreaks(CurrentText, 0, Math.Min(position, CurrentText.Length));
		}

		private static int CountParagraphBreaks(string text, int start, int length)
		{
			int count = 0;
			for (int i = start; i < start + length; i++)
			{
				if (text[i] == '\n')
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>The format kept for the first selected paragraph, or null.</summary>
		internal T GetParagraph<T>(Dictionary<int, T> formats) where T : class
		{
			T format;
			formats.TryGetValue(ParagraphAt(SelectionStart), out format);
			return format;
		}

		/// <summary>Keeps a new copy of a format for each selected paragraph.</summary>
		internal void SetParagraphs<T>(Dictionary<int, T> formats, Func<T> copy)
		{
			int last = ParagraphAt(SelectionStart + Math.Max(0, SelectionLength - 1));
			for (int paragraph = ParagraphAt(SelectionStart); paragraph <= last; paragraph++)
			{
				formats[paragraph] = copy();
			}
		}

		/// <summary>After an edit at the paragraph first, the formats of the removed paragraphs go and the later ones move.</summary>
		private static void ShiftParagraphs<T>(Dictionary<int, T> formats, int first, int removed, int added)
		{
			Dictionary<int, T> old = new Dictionary<int, T>(formats);
			formats.Clear();
			foreach (KeyValuePair<int, T> entry in old)
			{
				if (entry.Key <= first || entry.Key > first + removed)
				{
					formats[entry.Key <= first ? entry.Key : entry.Key + added - removed] = entry.Value;
				}
			}
		}

		/// <summary>Shows the font dialog on the selection's font and colour and gives the selection what the user chose.</summary>
		public DialogResult FontDialog()
		{
			using (System.Windows.Forms.FontDialog dialog = new System.Windows.Forms.FontDialog())
			{
				dialog.Font = SelectionFont ?? Font;
				dialog.ShowColor = true;
				dialog.Color = SelectionColor;
				DialogResult result = dialog.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					SelectionFont = dialog.Font;
					SelectionColor = dialog.Color;
				}
				return result;
			}
		}

		/// <summary>Shows a dialog of the selected paragraphs' alignment and indents and gives them what the user chose.</summary>
		public DialogResult ParagraphFormatDialog()
		{
			ParagraphFormat format = selection.ParagraphFormat;
			ComboBox alignment = ChoiceBox("alignment", typeof(HorizontalAlignment), (int)format.Alignment);
			NumericUpDown left = IndentBox("leftIndent", format.LeftIndent);
			NumericUpDown right = IndentBox("rightIndent", format.RightIndent);
			NumericUpDown hanging = IndentBox("hangingIndent", format.HangingIndent);
			DialogResult result = ShowFieldsDialog("Paragraph", new string[] { "Alignment:", "Left indent:", "Right indent:", "Hanging indent:" }, alignment, left, right, hanging);
			if (result == DialogResult.OK)
			{
				format.Alignment = (HorizontalAlignment)alignment.SelectedIndex;
				format.LeftIndent = (int)left.Value;
				format.RightIndent = (int)right.Value;
				format.HangingIndent = (int)hanging.Value;
				selection.ParagraphFormat = format;
			}
			return result;
		}

		/// <summary>Shows a dialog of the selected paragraphs' list (none, bulleted or numbered) and its indent and gives them what the user chose.</summary>
		public DialogResult ListFormatDialog()
		{
			ListFormat format = selection.ListFormat;
			ComboBox type = ChoiceBox("listType", typeof(ListType), (int)format.Type);
			NumericUpDown indent = IndentBox("bulletIndent", format.BulletIndent);
			DialogResult result = ShowFieldsDialog("Bullets and Numbering", new string[] { "List:", "Indent:" }, type, indent);
			if (result == DialogResult.OK)
			{
				format.Type = (ListType)type.SelectedIndex;
				format.BulletIndent = (int)indent.Value;
				selection.ListFormat = format;
			}
			return result;
		}

		/// <summary>A dialog of captioned fields with OK and Cancel.</summary>
		private DialogResult ShowFieldsDialog(string title, string[] captions, params Control[] fields)
		{
			using (Form dialog = new Form())
			{
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				TableLayoutPanel table = new TableLayoutPanel();
				table.Dock = DockStyle.Fill;
				table.ColumnCount = 2;
				for (int i = 0; i < fields.Length; i++)
				{
					Label label = new Label();
					label.Text = captions[i];
					table.Controls.Add(label);
					table.Controls.Add(fields[i]);
				}
				table.Controls.Add(ok);
				table.Controls.Add(cancel);
				dialog.Text = title;
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.ClientSize = new Size(260, 40 + 32 * fields.Length);
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				dialog.Controls.Add(table);
				return dialog.ShowDialog(this);
			}
		}

		/// <summary>A list of an enumeration's names, the one of the value chosen.</summary>
		private static ComboBox ChoiceBox(string name, Type values, int value)
		{
			ComboBox box = new ComboBox();
			box.Name = name;
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			box.Items.AddRange(Enum.GetNames(values));
			box.SelectedIndex = value;
			return box;
		}

		/// <summary>A box of an indent in pixels.</summary>
		private static NumericUpDown IndentBox(string name, int value)
		{
			NumericUpDown box = new NumericUpDown();
			box.Name = name;
			box.Maximum = 1000;
			box.Value = Math.Max(0, Math.Min(1000, value));
			return box;
		}

		/// <summary>
		/// Finds text from the 0-based start (backwards with Reverse); selects it unless
		/// NoHighlight, and tells the user when nothing is found unless NoMessageBox. Returns the
		/// position found, or -1.
		/// </summary>
		public int Find(string text, int start, FindOptions options)
		{
			string all = CurrentText;
			if (string.IsNullOrEmpty(text) || start < 0 || start > all.Length)
			{
				return -1;
			}
			StringComparison comparison = (options & FindOptions.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			bool reverse = (options & FindOptions.Reverse) != 0;
			int found = -1;
			int from = start;
			while (true)
			{
				if (reverse)
				{
					if (from <= 0)
					{
						break;
					}
					found = all.LastIndexOf(text, Math.Min(from, all.Length) - 1, comparison);
				}
				else
				{
					found = all.IndexOf(text, from, comparison);
				}
				if (found < 0 || (options & FindOptions.MatchWholeWord) == 0 || IsWholeWord(all, found, text.Length))
				{
					break;
				}
				from = reverse ? found : found + 1;
				found = -1;
			}
			if (found >= 0)
			{
				if ((options & FindOptions.NoHighlight) == 0)
				{
					Select(found, text.Length);
				}
			}
			else if ((options & FindOptions.NoMessageBox) == 0)
			{
				MessageBox.Show(this, "The text \"" + text + "\" was not found.", "Find", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return found;
		}

		private static bool IsWholeWord(string all, int position, int length)
		{
			bool before = position == 0 || !char.IsLetterOrDigit(all[position - 1]);
			bool after = position + length >= all.Length || !char.IsLetterOrDigit(all[position + length]);
			return before && after;
		}

		public void Load(string data, StringStreamType type)
		{
			hypertextLinks.Clear();
			ParagraphFormats.Clear();
			ListFormats.Clear();
			switch (type)
			{
				case StringStreamType.PlainText:
					Text = data ?? string.Empty;
					break;
				case StringStreamType.InternalUnicodeFormat:
					LoadInternal(data);
					break;
				default:
					Rtf = data;
					break;
			}
		}

		public void Save(out string data, StringStreamType type)
		{
			switch (type)
			{
				case StringStreamType.PlainText:
					data = Text;
					break;
				case StringStreamType.InternalUnicodeFormat:
					data = SaveInternal();
					break;
				default:
					data = Rtf;
					break;
			}
		}

		public void Load(byte[] data, BinaryStreamType type)
		{
			hypertextLinks.Clear();
			ParagraphFormats.Clear();
			ListFormats.Clear();
			LoadInternal(Encoding.UTF8.GetString(data));
		}

		public void Save(out byte[] data, BinaryStreamType type)
		{
			data = Encoding.UTF8.GetBytes(SaveInternal());
		}

		public void Load(string path, StreamType type)
		{
			switch (type)
			{
				case StreamType.PlainText:
					Load(File.ReadAllText(path), StringStreamType.PlainText);
					break;
				case StreamType.InternalFormat:
					Load(File.ReadAllBytes(path), BinaryStreamType.InternalFormat);
					break;
				case StreamType.InternalUnicodeFormat:
					Load(File.ReadAllText(path, Encoding.Unicode), StringStreamType.InternalUnicodeFormat);
					break;
				case StreamType.WordprocessingML:
				case StreamType.XMLFormat:
					Load(ReadParagraphs(XDocument.Load(path)), StringStreamType.PlainText);
					break;
				default:
					Load(File.ReadAllText(path, Encoding.Default), StringStreamType.RichTextFormat);
					break;
			}
		}

		public void Save(string path, StreamType type)
		{
			switch (type)
			{
				case StreamType.PlainText:
					File.WriteAllText(path, Text, Encoding.UTF8);
					break;
				case StreamType.InternalFormat:
					byte[] bytes;
					Save(out bytes, BinaryStreamType.InternalFormat);
					File.WriteAllBytes(path, bytes);
					break;
				case StreamType.InternalUnicodeFormat:
					File.WriteAllText(path, SaveInternal(), Encoding.Unicode);
					break;
				case StreamType.WordprocessingML:
					XElement body = new XElement(WordNamespace + "body");
					foreach (string line in Lines)
					{
						body.Add(new XElement(WordNamespace + "p", new XElement(WordNamespace + "r", new XElement(WordNamespace + "t", line))));
					}
					new XDocument(new XElement(WordNamespace + "wordDocument", new XAttribute(XNamespace.Xmlns + "w", WordNamespace.NamespaceName), body)).Save(path);
					break;
				case StreamType.XMLFormat:
					XElement document = new XElement("document");
					foreach (string line in Lines)
					{
						document.Add(new XElement("p", line));
					}
					new XDocument(document).Save(path);
					break;
				default:
					File.WriteAllText(path, Rtf, Encoding.Default);
					break;
			}
		}

		/// <summary>The paragraphs (p elements, in any namespace) of an XML document, one per line.</summary>
		private static string ReadParagraphs(XDocument document)
		{
			List<string> lines = new List<string>();
			foreach (XElement paragraph in document.Descendants())
			{
				if (paragraph.Name.LocalName == "p")
				{
					lines.Add(paragraph.Value);
				}
			}
			return string.Join("\n", lines.ToArray());
		}

		/// <summary>The internal format: the RTF of the text and a table of its links.</summary>
		private string SaveInternal()
		{
			XElement document = new XElement("textcontrol", new XElement("rtf", Rtf));
			foreach (HypertextLink link in hypertextLinks.List)
			{
				document.Add(LinkToXml(link, link.Start));
			}
			return document.ToString(SaveOptions.DisableFormatting);
		}

		private void LoadInternal(string data)
		{
			XElement document = XElement.Parse(data);
			Rtf = (string)document.Element("rtf");
			foreach (XElement item in document.Elements("link"))
			{
				AddLoadedLink(item, 0);
			}
		}

		/// <summary>Puts internal-format content in place of the selection, with its links.</summary>
		internal void InsertInternal(byte[] data)
		{
			XElement document = XElement.Parse(Encoding.UTF8.GetString(data));
			int position = SelectionStart;
			SelectedRtf = (string)document.Element("rtf");
			foreach (XElement item in document.Elements("link"))
			{
				AddLoadedLink(item, position);
			}
		}

		private static XElement LinkToXml(HypertextLink link, int start)
		{
			return new XElement("link",
				new XAttribute("start", start),
				new XAttribute("length", link.Length),
				new XAttribute("target", link.Target ?? string.Empty),
				new XAttribute("deleteable", link.Deleteable),
				new XAttribute("doubled", link.DoubledInputPosition),
				new XAttribute("editable", link.Editable),
				new XAttribute("activated", link.ShowActivated));
		}

		private void AddLoadedLink(XElement item, int offset)
		{
			HypertextLink link = new HypertextLink(string.Empty, (string)item.Attribute("target"));
			link.Deleteable = (bool)item.Attribute("deleteable");
			link.DoubledInputPosition = (bool)item.Attribute("doubled");
			link.Editable = (bool)item.Attribute("editable");
			link.ShowActivated = (bool)item.Attribute("activated");
			link.start = (int)item.Attribute("start") + offset;
			link.length = (int)item.Attribute("length");
			link.Owner = this;
			hypertextLinks.List.Add(link);
		}

		/// <summary>Asks for a printer and prints the text, headed by the document name in the print queue.</summary>
		public void Print(string docName)
		{
			using (PrintDocument document = new PrintDocument())
			using (PrintDialog dialog = new PrintDialog())
			{
				document.DocumentName = docName ?? string.Empty;
				dialog.Document = document;
				dialog.UseEXDialog = true;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				printText = Text;
				document.PrintPage += new PrintPageEventHandler(OnPrintPage);
				document.Print();
			}
		}

		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			int characters;
			int lines;
			e.Graphics.MeasureString(printText, Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out characters, out lines);
			e.Graphics.DrawString(printText.Substring(0, characters), Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
			printText = printText.Substring(characters);
			e.HasMorePages = printText.Length > 0 && characters > 0;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			cachedText = null;
			string text = CurrentText;
			// The edit is the part between the common beginning and the common end of the old
			// and the new text.
			int prefix = 0;
			int limit = Math.Min(lastText.Length, text.Length);
			while (prefix < limit && lastText[prefix] == text[prefix])
			{
				prefix++;
			}
			int suffix = 0;
			while (suffix < limit - prefix && lastText[lastText.Length - 1 - suffix] == text[text.Length - 1 - suffix])
			{
				suffix++;
			}
			// Where typed text repeats the characters around it, the caret tells where it went in.
			int caret = SelectionStart;
			int inserted = text.Length - lastText.Length;
			if (SelectionLength == 0 && inserted > 0 && caret - inserted >= 0 && caret <= text.Length && caret - inserted != prefix
				&& string.CompareOrdinal(text.Remove(caret - inserted, inserted), lastText) == 0)
			{
				prefix = caret - inserted;
				suffix = lastText.Length - prefix;
			}
			hypertextLinks.Shift(prefix, lastText.Length - prefix - suffix, text.Length - prefix - suffix);
			int paragraph = ParagraphAt(prefix);
			int removed = CountParagraphBreaks(lastText, prefix, lastText.Length - prefix - suffix);
			int added = CountParagraphBreaks(text, prefix, text.Length - prefix - suffix);
			ShiftParagraphs(ParagraphFormats, paragraph, removed, added);
			ShiftParagraphs(ListFormats, paragraph, removed, added);
			lastText = text;
			base.OnTextChanged(e);
			OnChanged(EventArgs.Empty);
		}

		protected virtual void OnChanged(EventArgs e)
		{
			EventHandler handler = Changed;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnHypertextLinkClicked(HypertextLinkEventArgs e)
		{
			EventHandler<HypertextLinkEventArgs> handler = HypertextLinkClicked;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private HypertextLink LinkAtPoint(Point point)
		{
			if (CurrentText.Length == 0)
			{
				return null;
			}
			int index = GetCharIndexFromPosition(point);
			Point charPoint = GetPositionFromCharIndex(index);
			if (point.X < charPoint.X)
			{
				index--;
			}
			foreach (HypertextLink link in hypertextLinks.List)
			{
				if (index >= link.Start && index < link.Start + link.Length)
				{
					return link;
				}
			}
			return null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Cursor = LinkAtPoint(e.Location) != null ? Cursors.Hand : Cursors.IBeam;
		}

		/// <summary>A click on a link, without selecting text, raises HypertextLinkClicked.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left && SelectionLength == 0)
			{
				HypertextLink link = LinkAtPoint(e.Location);
				if (link != null)
				{
					OnHypertextLinkClicked(new HypertextLinkEventArgs(link));
				}
			}
		}
	}

	public class TextControl : TextControlBase
	{
	}
}
