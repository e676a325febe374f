/*
 * Shows and edits the notes of whichever item an INoteViewerSource marks as current, choosing
 * between a rich-text editor and a plain multiline editor according to the format the source
 * reports. SetViewerItem moves the change subscription to the new source and loads its notes at
 * once, and each later change event reloads through LoadNotes. Edits go back through the source
 * when an editor loses focus and on every hundredth change event, using the format and id captured
 * at load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TXTextControl;

public class NoteViewerControl : System.Windows.Forms.UserControl
{
	private RichNotesEditor m_RichText;
	private MultilineTextEditor m_Text;
	private System.ComponentModel.Container	components = null;
	private INoteViewerSource m_Source;
	private bool m_IsUpdatingSource;
	private bool m_IsCurrentNoteRtf;
	private object m_Id;
	private long m_ChangeCounter;

	/// <summary>
	/// Both editors fill the control on top of each other, and ShowNotes or ClearEditors decides
	/// which one is visible.
	/// </summary>
	public NoteViewerControl()
	{
		// This call is required by the Windows Form Designer.
		this.InitializeComponent();
		m_RichText.Dock = DockStyle.Fill;
		m_Text.Dock = DockStyle.Fill;
		m_Text.Visible = false;
	}

	public void SetViewerItem(INoteViewerSource source) {
		bool prevIsUpdating = m_IsUpdatingSource;
		m_IsUpdatingSource = true;
		try {
            // Disconnect any existing listener
			if (m_Source != null) {
                // Unsubscribing with a new delegate works because delegates with the same target
                // and method compare equal; without this, the old source would keep reloading this
                // control.
                m_Source.CurrentNoteViewerItemChanged -= new EventHandler(this.UpdateNotes);
			}
            // Connect any new listener
            m_Source = source;
			if (source != null) {
                m_Source.CurrentNoteViewerItemChanged += new EventHandler(this.UpdateNotes);
				this.UpdateNotes(m_Source, EventArgs.Empty);
			} else {
				this.ClearEditors();
			}
		} finally {
			m_IsUpdatingSource = prevIsUpdating;
		}
	}

	/// <summary>
	/// Leaves the plain editor showing but disabled, so an empty, read-only box is displayed when
	/// there is no current item.
	/// </summary>
	protected void ClearEditors() {
		m_RichText.Clear();
		m_Text.Clear();
		m_RichText.Visible = false;
		m_Text.Visible = true;
		m_RichText.Enabled = false;
		m_Text.Enabled = false;
	}

	protected void LoadNotes() {
		if (m_Source == null) {
			this.ClearEditors();
			return;
		}
		if (m_Source.HasCurrentNoteViewerItem) {
			// The source fills the format flag and the item id by reference, and SaveNotes later
			// writes back with exactly these values.
			this.ShowNotes(m_Source.GetCurrentNoteViewerItemNotes(ref m_IsCurrentNoteRtf, ref m_Id));
		} else {
			this.ClearEditors();
		}
	}

	protected void ShowNotes(string notes) {
		// Restarts the autosave count for each loaded note, so the first save falls on that note's
		// hundredth change.
		m_ChangeCounter = 0;
		if (m_IsCurrentNoteRtf) {
			m_Text.Visible = false;
			m_RichText.Visible = true;
			m_RichText.Enabled = true;
			// A note that fails to parse is shown as plain text, so the editor never keeps the
			// previous note's text.
			try {
                m_RichText.SetRtfText(notes);
			} catch {
				m_RichText.Text = notes;
			}
		} else {
			m_RichText.Visible = false;
			m_Text.Visible = true;
			m_Text.Enabled = true;
			m_Text.Text = notes;
		}
	}

	/// <summary>
	/// Writes rich text or plain text according to the format captured at load.
	/// </summary>
	protected void SaveNotes() {
		if (m_Source != null) {
			if (m_IsCurrentNoteRtf) {
				m_Source.SaveCurrentNoteViewerItemNotes(m_RichText.GetRtfText(), true, m_Id);
			} else {
				m_Source.SaveCurrentNoteViewerItemNotes(m_Text.Text, false, m_Id);
			}
		}
	}

	protected void AutoSaveTick() {
		m_ChangeCounter ++;
		// Counting from the reset in ShowNotes, the 100th, 200th and later change events save; any
		// count between them saves nothing until the editor loses focus.
		if (m_ChangeCounter % 100 == 0) {		// Save every 100th character - protect against computer crashes
			this.SaveNotes();
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null) 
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
		this.m_RichText = new RichNotesEditor();
		this.m_Text = new MultilineTextEditor();
		((System.ComponentModel.ISupportInitialize)(this.m_Text)).BeginInit();
		this.SuspendLayout();
		// 
		// m_RichText
		// 
		this.m_RichText.AutoScroll = true;
		this.m_RichText.AutoExpand = true;
		this.m_RichText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
        this.m_RichText.HideSelection = false;
		this.m_RichText.Location = new System.Drawing.Point(192, 80);
		this.m_RichText.Name = "m_RichText";
		this.m_RichText.Size = new System.Drawing.Size(160, 64);
        this.m_RichText.TabIndex = 0;
		this.m_RichText.Leave += new System.EventHandler(this.OnRichText_Leave);
		this.m_RichText.Changed += new System.EventHandler(this.OnRichText_TextChanged);
		// 
		// m_Text
		// 
		this.m_Text.AcceptsReturn = true;
		this.m_Text.AlwaysInEditMode = true;
        this.m_Text.Location = new System.Drawing.Point(432, 96);
		this.m_Text.Multiline = true;
		this.m_Text.Name = "m_Text";
        this.m_Text.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.m_Text.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.m_Text.Size = new System.Drawing.Size(112, 48);
        this.m_Text.TabIndex = 1;
		this.m_Text.ValueChanged += new System.EventHandler(this.OnText_TextChanged);
		this.m_Text.Leave += new System.EventHandler(this.OnText_Leave);
		// 
		// NoteViewerControl
		// 
		this.Controls.Add(this.m_Text);
		this.Controls.Add(this.m_RichText);
		this.Name = "NotesViewerUserControl";
		this.Size = new System.Drawing.Size(608, 168);
		((System.ComponentModel.ISupportInitialize)(this.m_Text)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	private void UpdateNotes(object sender, EventArgs e) {
		this.LoadNotes();
	}

	private void OnRichText_Leave(object sender, System.EventArgs e)
	{
		this.SaveNotes();
	}

	private void OnRichText_TextChanged(object sender, System.EventArgs e)
	{
		this.AutoSaveTick();
	}

	private void OnText_Leave(object sender, EventArgs e) {
		this.SaveNotes();
	}

	private void OnText_TextChanged(object sender, EventArgs e) {
		this.AutoSaveTick();
	}
}
