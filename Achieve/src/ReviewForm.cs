/*
 * Lets the user step through task, project and contact records whose notes pass the database
 * filter. For each record it shows the notes as plain text, both as stored and with runs of
 * space-padded lines collapsed, and the user can save or skip the cleaned version. OnLoad fills
 * three lists once, and MoveNext then advances one shared index that ShowCurrent and SaveCurrent
 * both map onto those lists in the same order. ShowNotes leaves the cleaned text in notesText, and
 * SaveCurrent converts it back to HTML for the record at the current index, so a save belongs to
 * the item last shown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Dalriza.Achieve;
using Dalriza.Achieve.Outline;
using Dalriza.Record;
using Infragistics.Win.Misc;
using System.Text;


public class ReviewForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor modifiedNotes;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Label label5;
	private Infragistics.Win.Misc.UltraButton replaceButton;
	private Infragistics.Win.Misc.UltraButton replaceAll;
	private Infragistics.Win.Misc.UltraButton skipOne;
	private System.Windows.Forms.TextBox YourNameTextBox;
	private Infragistics.Win.UltraWinEditors.UltraTextEditor originalNotes;
	private Infragistics.Win.Misc.UltraButton replaceCancel;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
	
	/// <summary>
	/// Supplies the database used both to read the three tables and to test each record's notes.
	/// </summary>
	DocumentModel Application;
	/// <summary>
	/// Cleaned text of the item shown last. SaveCurrent writes whatever is here, so it only matches
	/// the current record after ShowNotes has run for that index.
	/// </summary>
	string notesText;

	/// <summary>
	/// The three lists are filled only by LoadItems. Their combined count is the number of items
	/// the form walks through.
	/// </summary>
	ArrayList projects = new ArrayList();
	ArrayList tasks = new ArrayList();
	ArrayList contacts = new ArrayList();

	/// <summary>
	/// Index over the tasks, then projects, then contacts lists taken as one sequence. It starts at
	/// -1 so the first MoveNext shows item 0.
	/// </summary>
	int     recIndex = -1;

	/// <summary>
	/// Only stores the model. Records are read later in OnLoad, once the form's controls exist.
	/// </summary>
	public ReviewForm(DocumentModel application)
	{
		InitializeComponent();
		Application = application;
	}

	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad (e);
		// LoadItems must run before MoveNext, because ShowCurrent reads the list counts. If no
		// record matches, index 0 finds nothing and MoveNext sets DialogResult at once.
		LoadItems();
		MoveNext();
	}

	/// <summary>
	/// Keeps only records whose notes pass FilterDataObject. ShowCurrent and SaveCurrent depend on
	/// the lists staying in this order and unchanged while the form is open.
	/// </summary>
	protected void LoadItems()
	{
		//
		// load records into ArrayLists
		//

		ArrayList recs = ((DatabaseContext)Application.GetDatabase()).Tables.TaskTable.SelectRecords(null);
		// Clearing first keeps a repeated LoadItems from appending each record a second time.
		tasks.Clear();
		foreach (TaskRecord record in recs)
		{
			string n = record.Notes;
			// A record stays in the walk only when FilterDataObject returns true for its notes.
			// The test itself belongs to the database object.
			if (Application.GetDatabase().FilterDataObject(n))
			{
				tasks.Add(record);
			}
		}

		recs = ((DatabaseContext)Application.GetDatabase()).Tables.ProjectTable.SelectRecords(null);
		projects.Clear();
		foreach (ProjectEntity record in recs)
		{
			string aType = record.Notes;
			if (Application.GetDatabase().FilterDataObject(aType))
			{
				projects.Add(record);
			}
		}

		recs = ((DatabaseContext)Application.GetDatabase()).Tables.ContactTable.SelectRecords(null);
		contacts.Clear();
		foreach (Contact record in recs)
		{
			string aType = record.Notes;
			if (Application.GetDatabase().FilterDataObject(aType))
			{
				contacts.Add(record);
			}
		}
	}

	/// <summary>
	/// Past the last item this sets DialogResult, which closes the modal form, and returns false.
	/// </summary>
	protected bool MoveNext()
	{
		// Incremented before ShowCurrent, so starting from -1 the first call shows item 0.
		recIndex++;
		if(!ShowCurrent())
		{
			DialogResult = DialogResult.OK;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Maps recIndex onto one list. For example, with 2 tasks and 3 projects, index 4 is
	/// projects[2].
	/// </summary>
	protected bool ShowCurrent()
	{
		int numTasks  = tasks.Count;
		int numProjects  = projects.Count;
		int numContacts = contacts.Count;
		// numTot and the 1-based position recIndex + 1 are only used in the header text formatted
		// from the Events resources.
		int numTot = numTasks + numProjects + numContacts;

		if(recIndex < numTasks)
		{
			TaskRecord t = (TaskRecord)tasks[recIndex];
			YourNameTextBox.Text = string.Format (global::Events.UI5150, recIndex + 1, numTot, t.Name);
			ShowNotes(t.Notes);
			return true;
		}
		else if(recIndex < numTasks + numProjects)
		{
			ProjectEntity p = (ProjectEntity)projects[recIndex - numTasks];
			YourNameTextBox.Text = string.Format (global::Events.UI5151, recIndex + 1, numTot, p.Name);
			ShowNotes(p.Notes);
			return true;
		}
		else if(recIndex < numTasks + numProjects + numContacts)
		{
			Contact c = (Contact)contacts[recIndex - numTasks - numProjects];
			YourNameTextBox.Text = string.Format (global::Events.UI5152, recIndex + 1, numTot, c.FullName);
			ShowNotes(c.Notes);
			return true;
		}
		// At or past numTot no control is touched, so the last item's text stays on screen until
		// the dialog ends.
		return false;
	}

	/// <summary>
	/// Only the displayed copies are cut to 10000 characters. notesText keeps the full cleaned text
	/// for saving.
	/// </summary>
	protected void ShowNotes(string notes)
	{
		// The stored notes are HTML. Both panes work on the plain-text conversion, not on the
		// markup.
		string val = ViewFactory.ConvertHTMLToText(notes);
		originalNotes.Text = val.Substring(0, Math.Min(val.Length, 10000));
		// Cleaned from the converted text, so the two panes differ only by the whitespace
		// collapsing.
		notesText = DecodeNotes(val);
		modifiedNotes.Text = notesText.Substring(0, Math.Min(notesText.Length, 10000));
	}

	/// <summary>
	/// Writes the cleaned text back as HTML to the record at recIndex. Past the end it does
	/// nothing.
	/// </summary>
	protected void SaveCurrent()
	{
		int numTasks  = tasks.Count;
		int numProjects  = projects.Count;
		int numContacts = contacts.Count;

		// Same branch limits as ShowCurrent. The two methods must stay in step, or a save would
		// land on a different record than the one shown.
		if(recIndex < numTasks)
		{
			TaskRecord t = (TaskRecord)tasks[recIndex];
			t.Notes = ViewFactory.ConvertTextToHTML(notesText);
		}
		else if(recIndex < numTasks + numProjects)
		{
			ProjectEntity p = (ProjectEntity)projects[recIndex - numTasks];
			p.Notes = ViewFactory.ConvertTextToHTML(notesText);
		}
		else if(recIndex < numTasks + numProjects + numContacts)
		{
			Contact c = (Contact)contacts[recIndex - numTasks - numProjects];
			c.Notes = ViewFactory.ConvertTextToHTML(notesText);
		}
            
	}

	/// <summary>
	/// Delegates to CollapseRepeats, which does all the cleaning.
	/// </summary>
	protected string DecodeNotes(string notes)
	{
		return CollapseRepeats(notes);
	}

	/// <summary>
	/// Finds every run of the unit "   " + NewLine, takes the shortest run length over the whole
	/// text, then replaces each block of that many units with a single NewLine. With runs of 3 and
	/// 2 units, the minimum is 2, so every 2-unit block becomes one NewLine and a 3-unit run leaves
	/// one unit behind.
	/// </summary>
	protected string CollapseRepeats(string notes)
	{
		// Running minimum of units per run. int.MaxValue marks that no run has been measured yet.
		int index = int.MaxValue;
		int notesLength = notes.Length;

		// One unit is three spaces followed by AppInfo.LineSeparator, matched character by
		// character below.
		string spaces = "   " + AppInfo.LineSeparator;
		Char[] spaceChars = spaces.ToCharArray();

		// With no unit in the text there is nothing to collapse, and the text is returned
		// unchanged.
		int startIndex = notes.IndexOf(spaces);
		if (startIndex < 0)
			return notes;

		while (startIndex >= 0 && startIndex < notesLength)
		{
			int numSpaces = 0;
			bool match = true;
			// Counts whole consecutive units. A partial match still advances startIndex, so the
			// next search starts past it.
			while (match && startIndex < notesLength)
			{
				for (int i = 0; i < spaceChars.Length; i++)
				{
					// The bounds check makes a unit that is cut off by the end of the text count
					// as a mismatch.
					if (startIndex < notesLength && notes[startIndex]==spaceChars[i])
					{
						startIndex++;
					}
					else
					{
						match = false;
						break;
					}

				}

				if (match)
					numSpaces++;
			}

			// Each run begins at a match found by IndexOf, so numSpaces is at least 1 here and the
			// replacement string is never empty.
			index = Math.Min (index, numSpaces);
			// When a run reaches the end of the text, startIndex equals notesLength and the outer
			// loop stops without searching again.
			if (startIndex < notesLength)
				startIndex = notes.IndexOf (spaces, startIndex);
		}

		if (index < int.MaxValue)
		{
			/* Build the spaces string.  */
			System.Text.StringBuilder newString = new System.Text.StringBuilder();
			int i;
			for (i = 0;i < index; i++)
			{
				newString.Append(spaces);
			}

			// Replace works left to right on non-overlapping matches. With a minimum of 1, every
			// single unit becomes one separator, which removes the three spaces before each line
			// break.
			return notes.Replace (newString.ToString(), AppInfo.LineSeparator);
		}

		return notes;

	}

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{

		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReviewForm));
        this.label1 = new System.Windows.Forms.Label();
        this.YourNameTextBox = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.originalNotes = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
        this.modifiedNotes = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.replaceButton = new Infragistics.Win.Misc.UltraButton();
        this.replaceAll = new Infragistics.Win.Misc.UltraButton();
        this.skipOne = new Infragistics.Win.Misc.UltraButton();
        this.replaceCancel = new Infragistics.Win.Misc.UltraButton();
        ((System.ComponentModel.ISupportInitialize)(this.originalNotes)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.modifiedNotes)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(8, 80);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(40, 23);
        this.label1.TabIndex = 2;
        this.label1.Text = "Name:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // YourNameTextBox
        // 
        this.YourNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.YourNameTextBox.Location = new System.Drawing.Point(48, 80);
        this.YourNameTextBox.Name = "YourNameTextBox";
        this.YourNameTextBox.ReadOnly = true;
        this.YourNameTextBox.Size = new System.Drawing.Size(720, 20);
        this.YourNameTextBox.TabIndex = 3;
        this.YourNameTextBox.Text = "";
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(8, 112);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(120, 23);
        this.label2.TabIndex = 4;
        this.label2.Text = "Original Notes:";
        // 
        // originalNotes
        // 
        this.originalNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.originalNotes.Location = new System.Drawing.Point(8, 128);
        this.originalNotes.Multiline = true;
        this.originalNotes.Name = "originalNotes";
        this.originalNotes.ReadOnly = true;
        this.originalNotes.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.originalNotes.Size = new System.Drawing.Size(760, 224);
        this.originalNotes.TabIndex = 5;
        // 
        // modifiedNotes
        // 
        this.modifiedNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.modifiedNotes.Location = new System.Drawing.Point(8, 384);
        this.modifiedNotes.Multiline = true;
        this.modifiedNotes.Name = "modifiedNotes";
        this.modifiedNotes.ReadOnly = true;
        this.modifiedNotes.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.modifiedNotes.Size = new System.Drawing.Size(760, 264);
        this.modifiedNotes.TabIndex = 7;
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(8, 368);
        this.label3.Name = "label3";
        this.label3.TabIndex = 6;
        this.label3.Text = "Modified Notes:";
        // 
        // label4
        // 
        this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.label4.Location = new System.Drawing.Point(8, 8);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(760, 32);
        this.label4.TabIndex = 0;
        this.label4.Text = "This database contains documents that were created with a previous version of Ach" +
                            "ieve.  Previous versions of Achieve exported the text in document to HTML using" +
                             " code that generated large amounts of whitespace.  This utility is used to conv" +
                            "ert the text in documents into HTML format without the excess whitespace.";
        // 
        // label5
        // 
        this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.label5.Location = new System.Drawing.Point(8, 48);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(760, 23);
        this.label5.TabIndex = 1;
        this.label5.Text = @"Use this Utility to convert Notes for all Requirements, Observations and Information.  Selecting a Notes document's Name on the Folders will result in the Notes being converted, without selecting this option.  The Notes' text is displayed below before and after conversion.  You may save or skip the converted notes.";
        // 
        // replaceButton
        // 
        this.replaceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.replaceButton.Location = new System.Drawing.Point(408, 656);
        this.replaceButton.Name = "replaceButton";
        this.replaceButton.TabIndex = 8;
        this.replaceButton.Text = "Convert Notes";
        this.replaceButton.Click += new System.EventHandler(this.ReplaceFindClicked);
        // 
        // replaceAll
        // 
        this.replaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.replaceAll.Location = new System.Drawing.Point(496, 656);
        this.replaceAll.Name = "replaceAll";
        this.replaceAll.Size = new System.Drawing.Size(96, 23);
        this.replaceAll.TabIndex = 9;
        this.replaceAll.Text = "Convert & Skip";
        this.replaceAll.Click += new System.EventHandler(this.SkipFindClicked);
        // 
        // skipOne
        // 
        this.skipOne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.skipOne.Location = new System.Drawing.Point(688, 656);
        this.skipOne.Name = "skipOne";
        this.skipOne.TabIndex = 11;
        this.skipOne.Text = "Skip";
        this.skipOne.Click += new System.EventHandler(this.SkipFindClicked);
        // 
        // replaceCancel
        // 
        this.replaceCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.replaceCancel.Location = new System.Drawing.Point(600, 656);
        this.replaceCancel.Name = "replaceCancel";
        this.replaceCancel.TabIndex = 10;
        this.replaceCancel.Text = "Convert All";
        this.replaceCancel.Click += new System.EventHandler(this.ReplaceAllClicked);
        // 
        // ReviewForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(776, 682);
        this.Controls.Add(this.skipOne);
        this.Controls.Add(this.replaceButton);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.originalNotes);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.YourNameTextBox);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.modifiedNotes);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.replaceAll);
        this.Controls.Add(this.replaceCancel);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(600, 600);
        this.Name = "FindAndReplaceNotesDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Conversion of Notes' Documents";
        ((System.ComponentModel.ISupportInitialize)(this.originalNotes)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.modifiedNotes)).EndInit();
        this.ResumeLayout(false);

    }
	#endregion

	private void ReplaceFindClicked(object sender, System.EventArgs e)
	{
		// Saves before moving on, because SaveCurrent writes to the record at recIndex, and
		// MoveNext changes it.
		SaveCurrent();
		MoveNext();
	}

	/// <summary>
	/// Used by both the Skip and the "Convert &amp; Skip" buttons. It only advances, so the skipped
	/// record's notes are not written.
	/// </summary>
	private void SkipFindClicked(object sender, System.EventArgs e)
	{
		MoveNext();
	}

	/// <summary>
	/// Saves the current item, then saves every later one. The loop ends when MoveNext finds no
	/// more items and closes the form.
	/// </summary>
	private void ReplaceAllClicked(object sender, System.EventArgs e)
	{
		SaveCurrent();
		while (MoveNext())
		{
			SaveCurrent();
		}
	}

	/// <summary>
	/// Ends the dialog with Cancel rather than the OK that MoveNext sets after the last item.
	/// </summary>
	private void CancelClicked(object sender, System.EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}
}
