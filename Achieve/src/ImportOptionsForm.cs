/*
 * A dialog that loads image-import options from the document model into its controls on
 * construction and lets the user change them. On OK, unless the use-defaults box is checked,
 * BuildItemList reads the controls to gather import entries, and SaveSettings then writes the same
 * control values back to the model. BuildItemList matches database image records against a table
 * of owner ids, then appends files from an optional folder. It hands the finished list to
 * ImportHelpers.ShowSlideShow.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Dalriza.Record;

/// <summary>
/// Dialog choosing which items are collected into the import list.
/// </summary>
public partial class ImportOptionsForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label label1;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor1;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_AreaCheck;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_GoalsCheck;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_ProjectsCheck;
	private System.Windows.Forms.TextBox m_FolderText;
	private Infragistics.Win.Misc.UltraButton m_FolderBrowse;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_FolderCheck;
	private System.Windows.Forms.Label m_FolderLabel;
	private Infragistics.Win.Misc.UltraButton m_okButton;
	private Infragistics.Win.Misc.UltraButton m_cancelButton;
	private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_FolderRandomCheck;
 
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// Model that supplies the saved option values and the database; LoadSettings reads it and
	/// SaveSettings writes it.
	/// </summary>
	private DocumentModel m_app;

	public ImportOptionsForm(DocumentModel app)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();


		m_app = app;

		// Must follow both InitializeComponent, which creates the controls, and the assignment of
		// m_app, because LoadSettings reads the model into those controls.
		LoadSettings();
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

	/// <summary>
	/// Gets whether the defaults are used
	/// </summary>
	public bool GetUseDefaults()
	{
		return ultraCheckEditor1.Checked;
	}

	/// <summary>
	/// Sets whether the defaults are used
	/// </summary>
	public void SetUseDefaults(bool value)
	{
		ultraCheckEditor1.Checked = value;
	}
	
	/// <summary>
	/// Checking use-defaults disables every custom option control, and unchecking enables them all
	/// again; their values are kept either way.
	/// </summary>
	private void ultraCheckEditor1_CheckedChanged(object sender, EventArgs e)
	{
		bool enabled = true;
		if (ultraCheckEditor1.Checked)
		{
			enabled = false;
		}

		m_GoalsCheck.Enabled = enabled;
		m_AreaCheck.Enabled = enabled;
		m_ProjectsCheck.Enabled = enabled;
		m_FolderCheck.Enabled = enabled;
		m_FolderText.Enabled = enabled;
		m_FolderBrowse.Enabled = enabled;
		m_FolderRandomCheck.Enabled = enabled;
		m_FolderCountEditor.Enabled = enabled;
	}

	/// <summary>
	/// Saves the settings
	/// </summary>
	protected void SaveSettings()
	{
		m_app.MotivationImagesAreas = m_AreaCheck.Checked;
		m_app.MotivationImagesGoals = m_GoalsCheck.Checked;
		m_app.MotivationImagesProjects = m_ProjectsCheck.Checked;
		m_app.MotivationImagesFolder = m_FolderCheck.Checked;
		
		m_app.MotivationImagesFolderPath = m_FolderText.Text;
		m_app.MotivationImagesFolderCount = (int)m_FolderCountEditor.Value;
		m_app.MotivationImagesFolderRandom = m_FolderRandomCheck.Checked;
	}

	/// <summary>
	/// Loads the settings
	/// </summary>
	protected void LoadSettings()
	{ 
		m_AreaCheck.Checked = m_app.MotivationImagesAreas;
		m_GoalsCheck.Checked  = m_app.MotivationImagesGoals;
		m_ProjectsCheck.Checked = m_app.MotivationImagesProjects;
		m_FolderCheck.Checked = m_app.MotivationImagesFolder;
		m_FolderText.Text = m_app.MotivationImagesFolderPath;
		// Clamps the stored count into the editor's range; with Minimum 1 and Maximum 50, a stored
		// 0 shows as 1 and a stored 80 as 50.
		m_FolderCountEditor.Value = System.Math.Max(m_FolderCountEditor.Minimum, System.Math.Min(m_FolderCountEditor.Maximum, m_app.MotivationImagesFolderCount));
		m_FolderRandomCheck.Checked = m_app.MotivationImagesFolderRandom;
	}


	protected void BuildItemList()
	{
		// Maps an owner id to a value; only owners whose value is a string are matched when images
		// are collected below.
		Hashtable htPolicies = new Hashtable();
		if (m_AreaCheck.Checked)
		{
			ArrayList recordList = m_app.GetDatabase().ResultAreas.SelectBase(null);
			foreach (ResultArea aComponent in recordList)
			{
				htPolicies[aComponent.ResultAreaId] = aComponent.DetailSyncEnabled;
			}
		}
		if (m_GoalsCheck.Checked || m_ProjectsCheck.Checked)
		{
			ArrayList recordList = m_app.GetDatabase().Projects.SelectBase(null);
			foreach (ProjectEntity aProject in recordList)
			{
				// Records that fail this check are skipped, as are records whose priority maps to
				// PriorityRange.None.
				if (!aProject.IsGoalOrDream) continue;
				if (DataRecord.GetPriorityRange(aProject.Priority) == PriorityRange.None) continue;
				
				bool project_completed = aProject.IsCompleted;

				// && binds tighter than ||, so the goals box selects uncompleted records and the
				// projects box selects completed ones. With both boxes checked, every record that
				// passed the filters above is kept.
				if (m_GoalsCheck.Checked && (!project_completed) ||
					m_ProjectsCheck.Checked && (project_completed))
				{
					htPolicies[aProject.ProjectId] = aProject.BuildPathName(true, true, true);
				}
			}
		}

		ArrayList   reviewList=new ArrayList(htPolicies.Count);
		
		RecordSelectCriteria selectCriteria = new RecordSelectCriteria(true);
		// The selected image records arrive in the order given by this sort, so the import list
		// follows that order.
		selectCriteria.AddSort(StringDecoder.Decode("ᒸᓛᓍᓎᓛ"),true);
		ArrayList recordList2 = m_app.GetDatabase().Images.SelectBase(selectCriteria);
		foreach(ImageEntryRecord calendar in recordList2)
		{
			// The as cast yields null both for an owner missing from the table and for a
			// non-string value, and either way the image is skipped.
			string sPath = htPolicies[calendar.OwnerId] as string;
			if (sPath != null) //only add links that are in the hash table
				reviewList.Add( new ImportHelpers.ImportEntry( calendar.StaticPath, sPath, calendar.Caption) );
		}
		
		//Based on options, add the files of the folder
		if (m_FolderCheck.Checked && Directory.Exists(m_FolderText.Text))
		{
			ArrayList list= CollectFiles(m_FolderText.Text);
			if(m_FolderRandomCheck.Checked)
			{
				//Grab number of random files 
				int lCount = list.Count; //number of files
				// Ten files with a count of 3 give 3 picks, and two files with a count of 5 give
				// 2. A count below 1 still yields one pick, and an empty folder yields none.
				int lTotal = Math.Min(lCount,Math.Max(1,(int)m_FolderCountEditor.Value));

				for(int i=0; i< lTotal ; i++)
				{
					int lPick = FormatInfo.a(lCount);
					reviewList.Add( new ImportHelpers.ImportEntry((string) list[lPick],string.Empty, string.Empty));

				}
			}
			else
			{
				foreach(string fileName in list)
				{
					reviewList.Add( new ImportHelpers.ImportEntry(fileName, string.Empty, string.Empty) );
				}
			}
		}
		
		// Called even when no entries were gathered.
		ImportHelpers.ShowSlideShow(reviewList);
	}
	
	/// <summary>
	/// Gets the files of a folder that have an eligible extension
	/// </summary>
	protected ArrayList	CollectFiles(string sPath)
	{
		ArrayList list = new ArrayList();
		// A three-character extension pattern also matches longer extensions such as .docx. The
		// exact-extension test keeps only .doc files, so .docx files are not added again by the
		// next search.
		string[] files =Directory.GetFiles(sPath,"*.doc");
		foreach (string f in files)
			if (string.Equals(Path.GetExtension(f), ".doc", StringComparison.OrdinalIgnoreCase)) list.Add(f);
		files =Directory.GetFiles(sPath,"*.docx");
		list.AddRange(files);
		// Through the same pattern rule, *.ppt and *.xls also return .pptx and .xlsx files, and
		// *.txt returns files whose extension begins with txt.
		files =Directory.GetFiles(sPath,"*.ppt");
		list.AddRange(files);
		files =Directory.GetFiles(sPath,"*.xls");
		list.AddRange(files);
		files =Directory.GetFiles(sPath,"*.txt");
		list.AddRange(files);
		return list;
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		// With use-defaults checked, no list is built and no settings are saved, yet the dialog
		// still closes with OK.
		if (!ultraCheckEditor1.Checked)
		{
			// If BuildItemList throws, for example on a directory read error, SaveSettings is not
			// reached and the model keeps its old values.
			BuildItemList();
			SaveSettings();
		}
		this.DialogResult = DialogResult.OK;
	}

	private void m_FolderBrowse_Click(object sender, EventArgs e)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			// Browsing starts at the typed path. Cancelling leaves the text unchanged.
			dialog.SelectedPath = m_FolderText.Text;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				m_FolderText.Text = dialog.SelectedPath;
		}
	}

}
