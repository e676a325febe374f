using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using System.Drawing.Printing;

class ResultAreaAssigner
{
	/// <summary>
	/// Source of the live database and of the capture project used as the fallback parent.
	/// </summary>
	private DocumentModel objProfile;
	/// <summary>
	/// Working dataset that GetModified scans and ApplyChanges merges into the database;
	/// ReleaseSelector and ApplyChanges do nothing while it is null.
	/// </summary>
	private ProjectDataSet objOptions;
	/// <summary>
	/// Record IDs collected by GetModified; the project and task lists are read by ApplyChanges and
	/// PropagateResultArea.
	/// </summary>
	private System.Collections.ArrayList arrWorkPackagesRemovedIds = new System.Collections.ArrayList();
	private System.Collections.ArrayList arrProjectsRemovedIds = new System.Collections.ArrayList();
	private System.Collections.ArrayList arrTasksRemovedIds = new System.Collections.ArrayList();

	/// <summary>
	/// Target chosen by AssignResultArea; a null project with a non-null area means records go to
	/// that result area.
	/// </summary>
	private ProjectEntity objNewProject;
	private ProjectEntity objOldProject;
	private ResultArea objNewArea;

	public ResultAreaAssigner(DocumentModel objProfile)
	{
		this.objProfile = objProfile;
	}

	/// <summary>
	/// Asks the working dataset to build its clone map, but only when a working dataset exists.
	/// </summary>
	public void ReleaseSelector()
	{
		if(this.objOptions != null)
			this.objOptions.CreateCloneMap();
	}

	/// <summary>
	/// Shows a picker with a result-area pane and a project pane, preselecting the capture project.
	/// On OK the type of the active pane decides the target: a project clears the area, and a
	/// result area clears the project. On cancel the defaults stay: new project equals the capture
	/// project and the area is null. The choice ends up in the fields for PropagateResultArea.
	/// </summary>
	public void AssignResultArea()
	{
		ProjectEntity objOldProject = this.objProfile.GetCaptureProject(true);

		//need to reset the result area parents of any results, tasks and projects
		ProjectEntity objNewProject = objOldProject;
		ResultArea objNewArea = null;


		// The using block disposes the picker even if the dialog throws.
		using(RecordPickerForm frmResultAreaRemove = new RecordPickerForm())
		{
			if(objOldProject != null)
				frmResultAreaRemove.SelectRecord(objOldProject.ProjectId);

			frmResultAreaRemove.Text = StringDecoder.Decode("ᒬᓑᓘᓘᓜᓎᒉᒹᓊᓛᓎᓗᓝᒉᒹᓛᓘᓓᓎᓌᓝᒘᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒉᓏᓘᓛᒉᒲᓖᓙᓘᓛᓝ");
			frmResultAreaRemove.SetAllowSubmit(false);
			frmResultAreaRemove.SetAllowCancel(true);
			frmResultAreaRemove.SetAllowAwayFromOffice(false);
			frmResultAreaRemove.SetAllowOutOfOffice(false);
			frmResultAreaRemove.SetAllowSetToDefault(true);
			frmResultAreaRemove.AddPane(this.objProfile.GetDatabase().ResultAreas.SelectBase(null), false);
			frmResultAreaRemove.AddPane(this.objProfile.GetDatabase().Projects.SelectBase(null), true);

			if(AppInfo.ShowDialog(frmResultAreaRemove, null) == DialogResult.OK)
			{
				if(frmResultAreaRemove.GetActivePane() is ProjectEntity)
				{
					// Fetches the record again by ID so the stored target is the database's own
					// record, not the row object the picker returned.
					objNewProject = this.objProfile.GetDatabase().Projects.FindById(((ProjectEntity)frmResultAreaRemove.GetActivePane()).ProjectId);
				}
				else if(frmResultAreaRemove.GetActivePane() is ResultArea)
				{
					objNewProject = null;
					objNewArea = this.objProfile.GetDatabase().ResultAreas.FindById(((ResultArea)frmResultAreaRemove.GetActivePane()).ResultAreaId);
				}
			}
		}

		//Store variables for applying changes when options form is saved
		this.objOldProject = objOldProject;
		this.objNewProject = objNewProject;
		this.objNewArea = objNewArea;
	}

	/// <summary>
	/// GetModified runs first so the prompt appears only when orphans exist, and MergeFrom runs
	/// last so the merge sees the final working data. When bolGetSourceChanges is false, no prompt
	/// is shown but the merge still happens.
	/// </summary>
	public void ApplyChanges(bool bolGetSourceChanges)
	{
		if(objOptions != null)
		{
			//Get lists of changed Projects, Results and Tasks
			GetModified(true);

			if(bolGetSourceChanges)
			{
				// Result areas alone do not trigger the prompt. If only arrWorkPackagesRemovedIds
				// is non-empty, the dialog is skipped.
				if((this.arrProjectsRemovedIds.Count > 0) || (this.arrTasksRemovedIds.Count > 0))
					this.AssignResultArea();
			}

			//apply new values into source data
			objProfile.GetDatabase().MergeFrom(objOptions);
		}
	}

	/// <summary>
	/// Reattaches every collected project and task in the live database, using the target stored by
	/// AssignResultArea. A chosen result area takes priority for both kinds. Otherwise records go
	/// under the new project, and the capture project acts as the fallback.
	/// </summary>
	public void PropagateResultArea()
	{
		ProjectEntity objNewProjectCopy = this.objNewProject;
		ProjectEntity objOldProjectCopy = this.objOldProject;
		ResultArea objNewAreaCopy = this.objNewArea;

		// Covers the case where AssignResultArea never ran, or ran with no capture project.
		if(objOldProjectCopy == null)
			objOldProjectCopy = objProfile.GetCaptureProject(true);

        // After a result-area choice the new project is null, so it falls back to the old project
        // here; the area branch below is still used while the area is set.
        if (objNewProjectCopy == null)
            objNewProjectCopy = objOldProjectCopy;

        //Projects
        foreach (object objProjectId in arrProjectsRemovedIds)
        {
            // Looks the ID up in the database, not the working set; IDs not found there are
            // skipped.
            ProjectEntity objProject = objProfile.GetDatabase().Projects.FindById(objProjectId);

            if (objProject != null)
            {
                if (objNewAreaCopy != null)
                    objProject.ResultAreaId = (System.Guid)objNewAreaCopy.RecordId;
                else
                {
                    // If the new project rejects the parent link, a second attempt is made with
                    // the capture project, and that result is not checked.
                    if (!(objProject.TrySetParentProject(objNewProjectCopy)))
                        objProject.TrySetParentProject(objOldProjectCopy);
                }
            }
        }

		//Tasks
		foreach(object objTaskId in arrTasksRemovedIds)
		{
			TaskRecord objTask = objProfile.GetDatabase().Tasks.FindById(objTaskId);

			if(objTask != null)
			{
				if(objNewAreaCopy != null)
					objTask.ResultAreaId = objNewAreaCopy.ResultAreaId;
				else
					objTask.ProjectId = (System.Guid)objNewProjectCopy.RecordId;
			}
		}
	}

	//populates arrWorkPackagesRemovedIds etc...
	private void GetModified(bool bolClear)
	{
		if(bolClear)
		{
			this.arrWorkPackagesRemovedIds.Clear();
			this.arrProjectsRemovedIds.Clear();
			this.arrTasksRemovedIds.Clear();
		}

		System.Collections.ArrayList arrResults = objOptions.ResultAreas.SelectBase(null);

		foreach(ResultArea objResult in arrResults)
		{
			//if valid parents and no longer will have parents if changes were applied (ie. parents removed)
			if(!DataRecord.IsValidId(objResult.ParentId))
			{
				this.arrWorkPackagesRemovedIds.Add(objResult.RecordId);
			}
		}

		{
			System.Collections.ArrayList arrProjects = objOptions.Projects.SelectBase(null);

			foreach(ProjectEntity objProject in arrProjects)
			{
				//if valid parents and no longer will have parents if changes were applied (ie. parents removed)
				if((!DataRecord.IsValidId(objProject.ParentId)) && !(DataRecord.IsValidId(objProject.ResultAreaId)))
				{
					this.arrProjectsRemovedIds.Add(objProject.ProjectId);
				}
			}

			//TASKS
			{
				System.Collections.ArrayList arrTasks = objOptions.Tasks.SelectBase(null);

				foreach(TaskRecord objTask in arrTasks)
				{
					//if valid parents and no longer will have parents if changes were applied (ie. parents removed)
					if(objTask.IsParticipatingEvent() && !(DataRecord.IsValidId(objTask.ProjectId)) && !(DataRecord.IsValidId(objTask.ResultAreaId)))
					{
						this.arrTasksRemovedIds.Add(objTask.TaskId);
					}
				}
			}
		}
	}
}

public class SplashForm : AutoCloseForm
{
    private Infragistics.Win.UltraWinEditors.UltraPictureBox objPictureBox;
    private System.ComponentModel.Container components;

    public SplashForm()
    {
        // Common controls are initialised before InitializeComponent creates the Infragistics
        // picture box.
        AppInfo.InitCommonControls();

        InitializeComponent();

        // Passes 500 to the base class's auto-close, which uses closeTimer, enabled during layout.
        this.CloseAfter(500);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The picture box fills a 488x288 client area. ScaleImage Never and AutoScaleMode None keep
    /// the image and the window at that fixed size.
    /// </summary>
    private void InitializeComponent()
    {
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashForm));
        this.objPictureBox = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
        this.SuspendLayout();
            this.closeTimer.Enabled = true;
            // 
            // objPictureBox
            // 
            this.objPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
            this.objPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objPictureBox.Image = resources.GetObject(StringDecoder.Decode("ᓖᒼᓙᓕᓊᓜᓑᒲᓖᓊᓐᓎᒗᒲᓖᓊᓐᓎ"));
            this.objPictureBox.Location = new System.Drawing.Point(0, 0);
            this.objPictureBox.Name = StringDecoder.Decode("ᓖᒼᓙᓕᓊᓜᓑᒲᓖᓊᓐᓎ");
            this.objPictureBox.ScaleImage = Infragistics.Win.ScaleImage.Never;
            this.objPictureBox.Size = new System.Drawing.Size(488, 288);
            this.objPictureBox.TabIndex = 0;
            // 
            // SplashForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(488, 288);
            this.Controls.Add(this.objPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = StringDecoder.Decode("ᒪᓌᓑᓒᓎᓟᓎᒼᓙᓕᓊᓜᓑᒯᓘᓛᓖ");
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);

        }
}
public partial class TodoFilterDialog : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label objNamePromptlabel;
    private System.Windows.Forms.TextBox objNamePromptTexBbox;
    private System.Windows.Forms.RadioButton objNamePromptYesRadio;
    private System.Windows.Forms.RadioButton objNamePromptNoRadio;
    private System.Windows.Forms.CheckBox objEditDescriptionCheck;
    private System.Windows.Forms.CheckBox objEditResultAreaCheck;
    private System.Windows.Forms.CheckBox objLinkedToPromptCheck;
    private System.Windows.Forms.Panel panelNamePrompt;
    private System.Windows.Forms.TextBox objNameWordingTextBox;
    private System.Windows.Forms.Panel panelDefaultWorkPackages;
    private System.Windows.Forms.RadioButton objDefaultWorkPackagesYesRadio;
    private System.Windows.Forms.RadioButton objDefaultWorkPackagesNoRadio;

    private System.Windows.Forms.Label objContactsCompatibleLabel;
    private System.Windows.Forms.Panel panelDefaultProjects;
    private System.Windows.Forms.RadioButton objDefaultProjectsYesRadio;
    private System.Windows.Forms.RadioButton objDefaultProjectsNoRadio;
    private Infragistics.Win.Misc.UltraButton objProfileButton;
    private Infragistics.Win.Misc.UltraButton objRemoveResultAreaButton;
    private Infragistics.Win.Misc.UltraButton objSetWordingToDefault;
    private System.Windows.Forms.TextBox objRowLabelTextBox;
    private System.Windows.Forms.Panel panelContacts;
    private System.Windows.Forms.RadioButton objShowContactsYesRadio;
    private System.Windows.Forms.RadioButton objShowContactsNoRadio;
    private Infragistics.Win.Misc.UltraButton objTransferNamesButton;

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Kept from LoadSettings for the transfer-names button.
    /// </summary>
    private DocumentModel objProfile;

    public TodoFilterDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each boolean setting sets its Yes radio to the value and its No radio to the negation, so
    /// the pair starts with exactly one checked.
    /// </summary>
    public void LoadSettings(NoteItemFilter objOptions, DocumentModel objProfile)
    {
        objNamePromptTexBbox.Text = objOptions.NamePrompt;
        objNamePromptYesRadio.Checked = objOptions.PromptForName;
        objNamePromptNoRadio.Checked = !(objOptions.PromptForName);
        objEditDescriptionCheck.Checked = objOptions.EditDescription;
        objLinkedToPromptCheck.Checked = objOptions.LinkedToPrompt;
        objEditResultAreaCheck.Checked = objOptions.EditResultArea;
        objNameWordingTextBox.Text = objOptions.ToDoEntries;
        objDefaultWorkPackagesYesRadio.Checked = objOptions.HideDone;
        objDefaultWorkPackagesNoRadio.Checked = !(objOptions.HideDone);
        objRowLabelTextBox.Text = objOptions.RowLabel;
        objShowContactsYesRadio.Checked = objOptions.ShowContacts;
        objShowContactsNoRadio.Checked = !(objOptions.ShowContacts);
        objDefaultProjectsYesRadio.Checked = objOptions.DefaultProjects;
        objDefaultProjectsNoRadio.Checked = !(objOptions.DefaultProjects);

        this.objProfile = objProfile;

        // The button stays disabled without a profile, because its click handler calls into
        // objProfile.
        objTransferNamesButton.Enabled = !(objProfile == null);
    }

    /// <summary>
    /// Only the Yes radio of each pair is read. The No radio's state is never consulted, so the
    /// result depends on the pair staying exclusive.
    /// </summary>
    public void SaveSettings(NoteItemFilter objOptions)
    {
        objOptions.NamePrompt = objNamePromptTexBbox.Text;
        objOptions.PromptForName = objNamePromptYesRadio.Checked;
        objOptions.EditDescription = objEditDescriptionCheck.Checked;
        objOptions.LinkedToPrompt = objLinkedToPromptCheck.Checked;

        objOptions.EditResultArea = objEditResultAreaCheck.Checked;
        objOptions.ToDoEntries = objNameWordingTextBox.Text;
        objOptions.HideDone = objDefaultWorkPackagesYesRadio.Checked;
        objOptions.RowLabel = objRowLabelTextBox.Text;
        objOptions.ShowContacts = objShowContactsYesRadio.Checked;
        objOptions.DefaultProjects = objDefaultProjectsYesRadio.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Empties the three wording boxes; no other setting is changed until SaveSettings copies them
    /// out.
    /// </summary>
    private void objSetWordingToDefault_Click(object sender, EventArgs e)
    {
        objNamePromptTexBbox.Clear();
        objNameWordingTextBox.Clear();
        objRowLabelTextBox.Clear();
    }

    /// <summary>
    /// Passes the current wording to the profile's EditKeywords and replaces the text with whatever
    /// it returns.
    /// </summary>
    private void objTransferNamesButton_Click(object sender, EventArgs e)
    {
        objNameWordingTextBox.Text = objProfile.EditKeywords(objNameWordingTextBox.Text);
    }
}
