/*
 * Lists the records of the document's Labels table in a list box and edits them in place. Add,
 * rename, recolour and delete each write to a record at once; LoadLabels then rebuilds the list
 * from the table, except after a recolour, which changes nothing the list shows. Names come from
 * AskName through an InputDialog and the document's TrimTitle. Colours come from a
 * ColorPickerDialog seeded from the selected record.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The label editor of the appointment page's label button: the document's calendar labels in a list,
/// to add, rename, recolour (colour or hatch, with the colour picker) and delete. Changes go straight
/// into the document's Labels table.
/// </summary>
public class LabelEditorDialog : Form
{
	private DocumentModel document;
	private ListBox labelList;
	private Button addButton;
	private Button renameButton;
	private Button colorButton;
	private Button deleteButton;
	private Button closeButton;

	public LabelEditorDialog(DocumentModel document)
	{
		this.document = document;
		labelList = new ListBox();
		addButton = new Button();
		renameButton = new Button();
		colorButton = new Button();
		deleteButton = new Button();
		closeButton = new Button();
		labelList.Location = new Point(8, 8);
		labelList.Size = new Size(208, 212);
		labelList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		// The list shows each record's Name property while the item itself stays the record, which
		// SelectedLabel casts back.
		labelList.DisplayMember = "Name";
		// Double-clicking an entry opens the colour editor, exactly as the Color button does.
		labelList.DoubleClick += new EventHandler(ColorButton_Click);
		addButton.Location = new Point(224, 8);
		addButton.Text = "Add...";
		addButton.Click += new EventHandler(AddButton_Click);
		renameButton.Location = new Point(224, 38);
		renameButton.Text = "Rename...";
		renameButton.Click += new EventHandler(RenameButton_Click);
		colorButton.Location = new Point(224, 68);
		colorButton.Text = "Color...";
		colorButton.Click += new EventHandler(ColorButton_Click);
		deleteButton.Location = new Point(224, 98);
		deleteButton.Text = "Delete";
		deleteButton.Click += new EventHandler(DeleteButton_Click);
		closeButton.DialogResult = DialogResult.OK;
		closeButton.Location = new Point(224, 197);
		closeButton.Text = "Close";
		closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		foreach (Button button in new Button[] { addButton, renameButton, colorButton, deleteButton })
		{
			button.Size = new Size(75, 23);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		}
		closeButton.Size = new Size(75, 23);
		// Enter and Escape both press Close. Every edit is already written to the table, so
		// neither key undoes anything.
		AcceptButton = closeButton;
		CancelButton = closeButton;
		ClientSize = new Size(307, 228);
		Controls.Add(labelList);
		Controls.Add(addButton);
		Controls.Add(renameButton);
		Controls.Add(colorButton);
		Controls.Add(deleteButton);
		Controls.Add(closeButton);
		FormBorderStyle = FormBorderStyle.SizableToolWindow;
		StartPosition = FormStartPosition.CenterParent;
		ShowInTaskbar = false;
		Text = "Labels";
		// Passing null leaves nothing selected when the dialog first opens.
		LoadLabels(null);
	}

	/// <summary>
	/// Null when no entry is selected; each button handler returns early in that case, so the
	/// buttons do nothing on an empty list.
	/// </summary>
	private ColoredLabelRecord SelectedLabel
	{
		get { return labelList.SelectedItem as ColoredLabelRecord; }
	}

	/// <summary>
	/// Clears and refills from the table on every call. It reselects by comparing LabelId rather
	/// than object identity, so the match holds whether or not the table hands back the same record
	/// objects.
	/// </summary>
	private void LoadLabels(ColoredLabelRecord select)
	{
		labelList.Items.Clear();
		foreach (ColoredLabelRecord label in document.Database.Labels.SelectBase(null))
		{
			labelList.Items.Add(label);
			if (select != null && label.LabelId == select.LabelId)
			{
				labelList.SelectedItem = label;
			}
		}
	}

	private string AskName(string name)
	{
		using (InputDialog dialog = new InputDialog())
		{
			dialog.Text = Text;
			dialog.SetMessageText("Label name:");
			dialog.SetInputText(name);
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return null;
			}
			// A name that trims to empty becomes null, the same as Cancel, so no label can be
			// given a blank name.
			string text = document.TrimTitle(dialog.GetInputText());
			return text.Length == 0 ? null : text;
		}
	}

	private void AddButton_Click(object sender, EventArgs e)
	{
		string name = AskName(string.Empty);
		if (name == null)
		{
			return;
		}
		// The record is built against the document's database and then named. Reloading with it as
		// the selection highlights it by LabelId once the table lists it.
		ColoredLabelRecord label = new ColoredLabelRecord(document.Database);
		label.Name = name;
		LoadLabels(label);
	}

	private void RenameButton_Click(object sender, EventArgs e)
	{
		ColoredLabelRecord label = SelectedLabel;
		if (label == null)
		{
			return;
		}
		string name = AskName(label.Name);
		if (name != null)
		{
			label.Name = name;
			LoadLabels(label);
		}
	}

	private void ColorButton_Click(object sender, EventArgs e)
	{
		ColoredLabelRecord label = SelectedLabel;
		if (label == null)
		{
			return;
		}
		using (ColorPickerDialog dialog = new ColorPickerDialog())
		{
			// The preview is filled from the label's data record first, and the dialog then loads
			// its controls from that preview, so the picker opens on the label's current look.
			dialog.Preview.FromLabelPickerEntry(label.LabelDataRecord);
			dialog.LoadSettings(dialog.Preview);
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// Fore colour, back colour, hatch flag and hatch style are copied only on OK. The list
			// shows names alone, so no reload follows.
			label.ForeColor = dialog.Preview.GetForeColor();
			label.BackColor = dialog.Preview.GetBackColor();
			label.IsHatch = dialog.Preview.GetHatched();
			label.HatchStyle = dialog.Preview.GetHatchStyle();
		}
	}

	private void DeleteButton_Click(object sender, EventArgs e)
	{
		ColoredLabelRecord label = SelectedLabel;
		if (label == null)
		{
			return;
		}
		// After a delete the list is rebuilt with nothing selected, because the removed record can
		// no longer be reselected.
		label.DeleteRecord(false, true);
		LoadLabels(null);
	}
}
