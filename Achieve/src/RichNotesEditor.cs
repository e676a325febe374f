using System;
using System.Windows.Forms;

/// <summary>
/// The rich-text notes editor of the information pages and note views: an AutoLinkEditor that
/// takes a record's stored notes, whether they were saved as rich text or as plain text.
/// </summary>
public class RichNotesEditor : AutoLinkEditor
{
	private bool autoExpand;
	private bool autoScroll = true;

	public RichNotesEditor()
	{
		this.ContentsResized += new ContentsResizedEventHandler(this.OnContentsResized);
	}

	/// <summary>
	/// Shows <paramref name="notes"/>: rich text as it is, plain text wrapped as rich text.
	/// </summary>
	public void SetRtfText(string notes)
	{
		if (notes != null && !notes.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal) && !StringUtil.IsBlank(notes))
			notes = RtfConverter.ToRtf(notes);
		this.Content = notes;
	}

	/// <summary>
	/// The notes as rich text, or an empty string when the editor holds no text.
	/// </summary>
	public string GetRtfText()
	{
		return this.Content;
	}

	/// <summary>
	/// Whether the scroll bars appear when the text does not fit.
	/// </summary>
	public bool AutoScroll
	{
		get { return autoScroll; }
		set
		{
			autoScroll = value;
			this.ScrollBars = value ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.None;
		}
	}

	/// <summary>
	/// Whether the editor grows to the height of its text. An editor anchored to both the top and
	/// the bottom of its parent, or docked, keeps the height its parent gives it.
	/// </summary>
	public bool AutoExpand
	{
		get { return autoExpand; }
		set { autoExpand = value; }
	}

	private void OnContentsResized(object sender, ContentsResizedEventArgs e)
	{
		bool sized = this.Dock != DockStyle.None
			|| ((this.Anchor & AnchorStyles.Top) != 0 && (this.Anchor & AnchorStyles.Bottom) != 0);
		if (autoExpand && !sized)
		{
			int height = e.NewRectangle.Height + (this.Height - this.ClientSize.Height);
			if (height > this.Height)
				this.Height = height;
		}
	}
}
