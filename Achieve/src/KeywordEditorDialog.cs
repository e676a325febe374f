/*
 * Shows a check list of the document's keywords plus the ones already typed in a keyword box, and
 * turns the checked entries back into box text. The constructor splits the box text with
 * SplitKeywords. It adds each document keyword unchecked, then each split name checked. AddKeyword
 * matches names case-insensitively through IndexOf, so a keyword in both sets appears once,
 * checked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The keyword editor of the keyword boxes: the document's keywords (and those already in the box)
/// as a check list; OK gives back the checked ones as the box's text.
/// </summary>
public class KeywordEditorDialog : Form
{
	private CheckedListBox keywordList;
	private Button okButton;
	private Button cancelButton;

	public KeywordEditorDialog(ICollection documentKeywords, string keywords)
	{
		keywordList = new CheckedListBox();
		okButton = new Button();
		cancelButton = new Button();
		keywordList.CheckOnClick = true;
		keywordList.Location = new Point(8, 8);
		keywordList.Size = new Size(264, 200);
		keywordList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new Point(116, 216);
		okButton.Size = new Size(75, 23);
		okButton.Text = "OK";
		okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(197, 216);
		cancelButton.Size = new Size(75, 23);
		cancelButton.Text = "Cancel";
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		AcceptButton = okButton;
		CancelButton = cancelButton;
		ClientSize = new Size(280, 247);
		Controls.Add(keywordList);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		FormBorderStyle = FormBorderStyle.SizableToolWindow;
		StartPosition = FormStartPosition.CenterParent;
		ShowInTaskbar = false;
		Text = "Keywords";

		// Document keywords go in first so they keep their order; names found only in the box are
		// appended after them.
		ArrayList chosen = SplitKeywords(keywords);
		foreach (string name in documentKeywords)
			AddKeyword(name, false);
		foreach (string name in chosen)
			AddKeyword(name, true);
	}

	/// <summary>
	/// Reuses a matching entry instead of adding a second one. A check is only ever set here, never
	/// cleared, so a later unchecked add cannot undo an earlier check.
	/// </summary>
	private void AddKeyword(string name, bool isChecked)
	{
		int index = IndexOf(name);
		if (index < 0)
			index = keywordList.Items.Add(name);
		if (isChecked)
			keywordList.SetItemChecked(index, true);
	}

	/// <summary>
	/// Linear search ignoring case. Returns -1 when nothing matches, which AddKeyword takes as the
	/// cue to append.
	/// </summary>
	private int IndexOf(string name)
	{
		for (int i = 0; i < keywordList.Items.Count; i++)
			if (string.Compare((string)keywordList.Items[i], name, true) == 0)
				return i;
		return -1;
	}

	/// <summary>
	/// The checked keywords, written as the keyword boxes write them (list-separated).
	/// </summary>
	public string GetKeywords()
	{
		ArrayList names = new ArrayList();
		foreach (object item in keywordList.CheckedItems)
			names.Add(item);
		// Example with a list separator of ";": checked "Home" and "Work" give "Home; Work", and
		// nothing checked gives an empty string.
		return string.Join(AppInfo.GetListSeparator() + " ", (string[])names.ToArray(typeof(string)));
	}

	public static ArrayList SplitKeywords(string keywords)
	{
		ArrayList names = new ArrayList();
		if (keywords == null)
			return names;
		// Splits on the list separator, comma and semicolon, then trims and drops repeats
		// case-sensitively. "a, b;a ,,B" gives a, b, B, and null text gives an empty list.
		foreach (string part in keywords.Split(new string[] { AppInfo.GetListSeparator(), ",", ";" }, StringSplitOptions.RemoveEmptyEntries))
		{
			string name = part.Trim();
			if (name.Length > 0 && !names.Contains(name))
				names.Add(name);
		}
		return names;
	}
}
