/*
 * Loads a project's notes into a rich text editor and writes the editor's text back on save, each
 * step running after the base class's own load or save.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Page that edits a project's notes as formatted text.
/// </summary>
public class NotesPage : GoalMainForm.GoalInformation
{
	public NotesPage()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The notes are reloaded whatever loadRecords says; the flag only passes to the base.
	/// </summary>
	protected override void LoadData(bool loadRecords)
	{
		base.LoadData(loadRecords);
		ProjectEntity project = TypedInformationForm;
		// The stored notes are parsed into the editor so their formatting is restored.
		textEditor.SetRtfText(project.Notes);
	}

	protected override void SaveData()
	{
		base.SaveData();
		ProjectEntity project = TypedInformationForm;
		// The formatted text replaces the stored notes as a whole.
		project.Notes = textEditor.GetRtfText();
	}
	
	/// <summary>
	/// Owned designer components are released before the base class disposes the page.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components!=null)
			{
				components.Dispose();
			}
		}
		
		base.Dispose(disposing);
	}


	#region Windows Form Designer generated code

	private void InitializeComponent()
	{
		this.textEditor = new RichNotesEditor();
		this.textEditorPanel = new System.Windows.Forms.Panel();
		this.textEditorPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// textEditor
		// 
		this.textEditor.AcceptsTab = false;
		this.textEditor.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right);
		this.textEditor.AutoExpand = true;
		this.textEditor.AutoScroll = true;
		this.textEditor.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
		this.textEditor.Font = new System.Drawing.Font(StringDecoder.Decode("ᒪᓛᓒᓊᓕ"), 10F);
		this.textEditor.Location = new System.Drawing.Point(2, 2);
		this.textEditor.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒮᓍᓒᓝᓘᓛ");
		this.textEditor.Size = new System.Drawing.Size(374, 260);
		StatusBarHelper.SetStatusBarText(this.textEditor, "");
		this.textEditor.TabIndex = 0;
		// 
		// textEditorPanel
		// 
		this.textEditorPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right);
		this.textEditorPanel.BackColor = System.Drawing.SystemColors.Window;
		this.textEditorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textEditorPanel.Controls.Add(this.textEditor);
		this.textEditorPanel.Location = new System.Drawing.Point(4, 4);
		this.textEditorPanel.Name = StringDecoder.Decode("ᓖᒷᓘᓝᓎᓜᒹᓊᓗᓎᓕ");
		this.textEditorPanel.Size = new System.Drawing.Size(376, 262);
		StatusBarHelper.SetStatusBarText(this.textEditorPanel, "");
		this.textEditorPanel.TabIndex = 1;
		// 
		// NotesPage
		// 
		this.Controls.Add(this.textEditorPanel);
		this.Name = StringDecoder.Decode("ᒰᒲᒷᓘᓝᓎᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(384, 272);
		StatusBarHelper.SetStatusBarText(this, "");
		this.textEditorPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion

	#region Member variables

	private System.ComponentModel.Container components;
	private RichNotesEditor textEditor;
	private System.Windows.Forms.Panel textEditorPanel;

	#endregion
}
