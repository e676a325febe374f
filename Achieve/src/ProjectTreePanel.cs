/*
 * Shows the records of a document model as a tree: projects with nested child projects, optionally
 * their tasks, and optionally result-area nodes that group them. Bind stores the model, subscribes
 * to its Modified event and loads four checkbox options from preferences or the model, then builds
 * the tree now or leaves a pending flag. Model changes only set that flag and a timestamp; the
 * rebuild runs later, on application idle more than ten seconds on, or when the mouse enters the
 * tree. Each checkbox handler writes its new value back to where it was read from and rebuilds,
 * keeping expansion state.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using Dalriza.Record;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Shared;


/// <summary>
/// Tree of projects, goals, dreams and tasks, optionally grouped by result area.
/// </summary>
public partial class ProjectTreePanel : System.Windows.Forms.UserControl
{
	private System.Windows.Forms.CheckBox chkGroupComplete;
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Raised with the record held in the Tag of the active node when the tree is double-clicked.
	/// </summary>
	public event ModelUpdatedHandler ItemDoubleClicked;    // Define the event.
	/// <summary>
	/// Set by Bind. The checkbox handlers and RebuildTree read it, so Bind has to run before a
	/// checkbox changes or the tree is rebuilt.
	/// </summary>
	private DocumentModel mclsRecordProvider;
	private System.Windows.Forms.CheckBox chkShowCompleted;
	private ExtendedTreeBase treeRecords;
	private System.Windows.Forms.ImageList imgRecordTypes;
	private System.Windows.Forms.CheckBox chkTasks;
	private System.Windows.Forms.CheckBox chkDateComplete;
	/// <summary>
	/// True while model changes are waiting to be shown; RebuildTree clears it, and the Modified
	/// handlers, Bind and Idle read or set it.
	/// </summary>
	private bool mblnPendingUpdate= false;
	/// <summary>
	/// Only read in Idle: while this record is in edit mode, the pending rebuild is put off.
	/// </summary>
	private ResourceCategoryRecord mclsFilter= null;
	/// <summary>
	/// The four icon fields are fetched lazily from the image list by the icon properties and
	/// disposed in Dispose; mimgFolder holds the dream icon.
	/// </summary>
	private Image mimgProject= null;
	private Image mimgFolder= null;
	private Image mimgGoal= null;
	private Image mimgTask= null;
	private Dalriza.Model.Preferences mclsPreferences= null;
	/// <summary>
	/// Maps a ResultAreaId to its group node for the current build; cleared at the start of every
	/// rebuild so each area node is created once per tree.
	/// </summary>
	private Hashtable mldicResultAreas= new Hashtable();
	/// <summary>
	/// Time of the last rebuild, or of the first change after it; Idle waits more than ten seconds
	/// from this value.
	/// </summary>
	private DateTime mdatLastTimeUpdated= DateTime.Now;
    
	public ProjectTreePanel()
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
		// The record-type icons did not come with the source: the system's application icon stands in for each.
		while (imgRecordTypes.Images.Count < 4)
			imgRecordTypes.Images.Add(SystemIcons.Application);

		// Register our event handler for when the application goes idle.
		System.Windows.Forms.Application.Idle += new System.EventHandler(this.Idle);

		// Hides the tasks checkbox at startup and moves the tree up into its space; the checkbox's
		// Checked value is untouched, so tasks can still be shown.
		SetTaskPanelVisible(false);

		this.treeRecords.DoubleClick += new EventHandler(treeRecords_DoubleClick);
		// Entering the tree with the mouse shows pending changes at once instead of waiting for
		// the idle delay.
		this.treeRecords.MouseEnter += new EventHandler(treeRecords_MouseEnter);
	}

  public void Bind(DocumentModel clsRecordProvider, bool blnFromPending, Dalriza.Model.Preferences preferences)
  {
		mclsRecordProvider= clsRecordProvider;
		// A model change only marks the tree as pending; nothing is rebuilt inside the event.
		mclsRecordProvider.Modified += new EventHandler(Records_DataChanged);
		mclsRecordProvider.Modified += new EventHandler(Records_DataChanged2);

		// Must follow the assignment above, because ApplySettings falls back to the model's own
		// settings. Setting each Checked value raises its handler, but the handler reads the same
		// source, finds no difference and does not rebuild.
		ApplySettings(preferences);

    // With blnFromPending the first build is left to Idle or to the mouse entering the tree.
    if (blnFromPending)
    {
			mblnPendingUpdate= true;
    }
    else
    {
      // Passing true marks this as the first population: no expansion state is saved and every
      // node with children is expanded.
      RebuildTree(true);
    }
  }

	/// <summary>
	/// Shows or hides the tasks checkbox and shifts the tree by its height. The Visible checks make
	/// a repeated call do nothing, so the tree is never shifted twice; for example hiding with the
	/// designer layout moves the tree from Top 112, Height 232 to Top 88, Height 256.
	/// </summary>
	public void SetTaskPanelVisible(bool blnDisplay)
	{
		if (blnDisplay)
		{
			if (!chkTasks.Visible)
			{
				chkTasks.Visible= true;
				chkTasks.Enabled= true;
				treeRecords.Top += chkTasks.Height;
				treeRecords.Height = treeRecords.Height - this.chkTasks.Height;
			}
		}
		else
		{
			if (chkTasks.Visible)
			{
				chkTasks.Visible= false;
				chkTasks.Enabled= false;
				treeRecords.Top -= chkTasks.Height;
				treeRecords.Height = treeRecords.Height + this.chkTasks.Height;
			}
		}
	}

	/// <summary>
	/// blnOnlyIfPendingUpdate true means a first population, in which nodes with children are
	/// expanded; false keeps the user's expansion by saving it here when the tree has nodes and
	/// restoring it at the end.
	/// </summary>
	protected void RebuildTree(bool blnOnlyIfPendingUpdate)
	{
		mblnPendingUpdate= false;
		mdatLastTimeUpdated= DateTime.Now;
		object objNodeState= null;
		if (treeRecords.Nodes.Count > 0 && !blnOnlyIfPendingUpdate)
		{
			objNodeState= this.treeRecords.SaveNodeExpansionState();
		}
		// Paired with EndUpdate in the finally block so drawing resumes even when adding nodes
		// throws.
		treeRecords.BeginUpdate();

		// Sorting is switched to Descending while nodes are added and then set back to None in the
		// finally block. The comparer is installed before any nodes are added.
		this.treeRecords.Override.SortComparer= this.chkDateComplete.Checked ? new PriorityComparer() : null;
		treeRecords.Override.Sort= SortType.Descending;

		try
		{
			treeRecords.Nodes.Clear();
			// Cleared with the nodes, or GetResultAreaNode would hand back group nodes of the old
			// tree.
			mldicResultAreas.Clear();
			//add projects first
			ArrayList larrRecords= mclsRecordProvider.Database.Projects.SelectBase(null);
			// Every project is passed with blnTopLevelOnly true, so those with a potential parent
			// are skipped here and reached through their parent's ChildProjects instead.
			foreach (ProjectEntity clsProject in larrRecords)
			{
				AddProjectNode(larrRecords, null, clsProject, true, blnOnlyIfPendingUpdate);
			}

			//Now add tasks that have no parent project
			if (chkTasks.Checked)
			{
				RecordSelectCriteria clsCrit= new RecordSelectCriteria(true);
				// The record id field is named by a decoded string; the IsNull filter keeps tasks
				// where that field has no value.
				clsCrit.AddRecordIdFilter(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓍ"), RecordFilterOperator.IsNull, null);
				ArrayList larrTasks= mclsRecordProvider.Database.Tasks.SelectBase(clsCrit);
				foreach (TaskRecord clsTask in larrTasks)
				{
					if (clsTask.IsValid)
					{
						UltraTreeNode clsResultAreaNode= null;
						// When grouping is on and the task has a valid area id, it goes under that
						// area's node; otherwise the null parent places it at the root.
						if (ShowProjects && DataRecord.IsValidId(clsTask.ResultAreaId))
						{
							clsResultAreaNode= this.GetResultAreaNode(mclsRecordProvider.Database.ResultAreas.FindById(clsTask.ResultAreaId));
						}

						this.AddTaskNode(clsResultAreaNode, clsTask, blnOnlyIfPendingUpdate);
					}
				}
			}
		}
		finally
		{
			// The comparer is chosen by the same sort checkbox as before the nodes were added.
			if (this.chkDateComplete.Checked)
			{
				this.treeRecords.Override.SortComparer= new PriorityComparer();
			}
			else
			{
				this.treeRecords.Override.SortComparer= null;
			}
			treeRecords.Override.Sort= SortType.None;
			// Restoring can fail when the saved state no longer fits the new nodes; the failure is
			// ignored and the tree keeps its default expansion.
			try
			{
				if (objNodeState != null)
				{
					treeRecords.RestoreNodeExpansionState(objNodeState);
				}
			}
			catch
			{
				//if we try to restore a tree state that we cant, lets just ignore it
			}
			treeRecords.EndUpdate(true);
		}
	}
  #region Adding Project, Task, ResultArea and Misc Helper Methods
  /// <summary>
  /// Adds one project node and, recursively, its child projects and tasks. The text uses one of two
  /// decoded format strings, with priority text and name passed in swapped order depending on the
  /// sort checkbox.
  /// </summary>
  protected void AddProjectNode(ArrayList larrProjectsPool, UltraTreeNode clsParentNode, ProjectEntity clsCurrentProject, bool blnTopLevelOnly, bool blnOnlyIfPendingUpdate)
	{
		string strNodeText= this.chkDateComplete.Checked
			? string.Format(StringDecoder.Decode("ᓤᒙᓦᒣᒉᓤᒚᓦ"), clsCurrentProject.PriorityText, clsCurrentProject.Name)
			: string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒑᓤᒚᓦᒒ"), clsCurrentProject.Name, clsCurrentProject.PriorityText);

		// Only the top-level pass from RebuildTree filters out projects that may have a parent;
		// the recursive calls pass false so every child is added.
		if (!blnTopLevelOnly || !clsCurrentProject.HasPotentialParentInCollection())
		{
			// A hidden completed project also hides its whole subtree, since children and tasks
			// are added only inside this block.
			if (!clsCurrentProject.IsCompleted || this.ShowCompleted)
			{
				// Only projects without a parent node are grouped; a child project stays under its
				// parent project. A project without a result area gets null back and lands at the
				// root.
				if (clsParentNode == null && ShowProjects)
				{
					clsParentNode = GetResultAreaNode(clsCurrentProject.ResultArea);
				}

				// The key is the record id as text; the Tag is what the double-click, drag and
				// priority comparer read.
				UltraTreeNode clsTreeNode= new UltraTreeNode(clsCurrentProject.RecordId.ToString(), strNodeText);
				clsTreeNode.Tag= clsCurrentProject;

				// A project type other than these three gets no image.
				switch (clsCurrentProject.ProjectType) 
				{
					case ProjectGoalType.Dream:						
						clsTreeNode.Override.NodeAppearance.Image= this.DreamIcon;							
						break;
					case ProjectGoalType.Goal:							
						clsTreeNode.Override.NodeAppearance.Image= this.GoalIcon;							
						break;
					case ProjectGoalType.Project:						
						clsTreeNode.Override.NodeAppearance.Image= this.ProjectIcon;							
						break;
				}

				// Any exception while adding this node or its descendants is caught and dropped,
				// so the rest of the tree still builds.
				try
				{
					if (clsParentNode != null)
					{
						clsParentNode.Nodes.Add(clsTreeNode);    
					}
					else
					{
						this.treeRecords.Nodes.Add(clsTreeNode);
					}
					//Check any children that are projects
					ArrayList arrChildren= clsCurrentProject.ChildProjects.CopyRecords();
					bool blnHadChildren= false;
					if (arrChildren != null)
					{
						blnHadChildren = (arrChildren.Count > 0);
						foreach (ProjectEntity clsProject in arrChildren)
						{
							AddProjectNode(larrProjectsPool, clsTreeNode, clsProject, false, blnOnlyIfPendingUpdate);
						}

					}
					if (chkTasks.Checked)
					{
						foreach (TaskRecord clsTask in clsCurrentProject.Tasks)
						{
							if (clsTask.IsValid)
							{
								// Set for every valid task, even a completed one that AddTaskNode
								// then leaves out.
								blnHadChildren= true;
								AddTaskNode(clsTreeNode, clsTask, blnOnlyIfPendingUpdate);
							}
						}
					}
					if (blnHadChildren)
					{
						// Expansion is set only on first population; later rebuilds rely on the
						// restored expansion state.
						if (blnOnlyIfPendingUpdate)
						{
							clsTreeNode.Expanded = true;	// Only expand if we're populating the tree
						}
					}
				}
				catch (Exception)
				{						
				}
			}
		}
	}

	/// <summary>
	/// Adds a task node and all its child tasks recursively; child tasks are not checked with
	/// IsValid, and a hidden completed task hides its subtree.
	/// </summary>
	protected void AddTaskNode(UltraTreeNode clsParentNode, TaskRecord clsTask, bool blnOnlyIfPendingUpdate)
	{
		string strNodeText= this.chkDateComplete.Checked
			? string.Format(StringDecoder.Decode("ᓤᒙᓦᒣᒉᓤᒚᓦ"), clsTask.PriorityText, clsTask.Name)
			: string.Format(StringDecoder.Decode("ᓤᒙᓦᒉᒑᓤᒚᓦᒒ"), clsTask.Name, clsTask.PriorityText);
			
		if (!clsTask.IsCompleted || this.ShowCompleted)
		{
			UltraTreeNode clsTreeNode= new UltraTreeNode(clsTask.RecordId.ToString(), strNodeText);
			clsTreeNode.Tag= clsTask;
			clsTreeNode.Override.NodeAppearance.Image = this.TaskIcon;							

			try
			{
				if (clsParentNode != null)
				{
					clsParentNode.Nodes.Add(clsTreeNode);    
				}
				else
				{
					this.treeRecords.Nodes.Add(clsTreeNode);
				}

				bool blnHadChildren= false;
				foreach (TaskRecord clsChildTask in clsTask.ChildTasks)
				{
					blnHadChildren = true;
					this.AddTaskNode(clsTreeNode, clsChildTask, blnOnlyIfPendingUpdate);
				}
				if (blnHadChildren)
				{
					if (blnOnlyIfPendingUpdate)
					{
						clsTreeNode.Expanded = true;	// Only expand if we're populating the tree
					}
				}
			}
			catch (Exception)
			{						
			}
		}
	}
	
  /// <summary>
  /// Returns the cached group node for an area, or creates it after first creating its ancestors.
  /// Example: area B with parent A, neither cached: the call for B recurses to A, A has no parent
  /// and goes at the root, then B is added under A; both are cached.
  /// </summary>
  protected UltraTreeNode GetResultAreaNode(ResultArea clsResultArea)
  {
    if (clsResultArea == null)
    {
      return null;
    }

    UltraTreeNode clsNode= (UltraTreeNode)this.mldicResultAreas[clsResultArea.ResultAreaId];

    if (clsNode == null)
    {
      UltraTreeNode clsParentNode= GetResultAreaNode(clsResultArea.ParentResultArea);

      clsNode= new UltraTreeNode(clsResultArea.ResultAreaId.ToString(), clsResultArea.Name);
      clsNode.Tag= clsResultArea;
      // Area nodes are always expanded when created.
      clsNode.Expanded= true;
      
      this.mldicResultAreas[clsResultArea.ResultAreaId]= clsNode;
      
      if (clsParentNode == null)
      {
        this.treeRecords.Nodes.Add(clsNode);
      }
      else
      {
        clsParentNode.Nodes.Add(clsNode);
      }
    }

    return clsNode;
  }
  #endregion

  /// <summary>
  /// Each of the four options comes from the preferences when they hold that property, and from the
  /// model's own setting otherwise, or for all four when no preferences are given.
  /// </summary>
  protected void ApplySettings(Dalriza.Model.Preferences clsPreferences)
  {
    mclsPreferences= clsPreferences;
    DocumentModel clsPreferenceBridge= mclsRecordProvider;

    if (clsPreferences != null)
    {
      if (clsPreferences.HasProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒬᓘᓖᓙᓕᓎᓝᓎᓍᒹᓛᓘᓓᓎᓌᓝᓜ")))
      {
        this.chkShowCompleted.Checked= clsPreferences.Boolean(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒬᓘᓖᓙᓕᓎᓝᓎᓍᒹᓛᓘᓓᓎᓌᓝᓜ"));
      }
      else
      {
        this.chkShowCompleted.Checked= clsPreferenceBridge.ShowCompletedProjects;
      }
    
      if (clsPreferences.HasProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ")))
      {
        this.chkGroupComplete.Checked= clsPreferences.Boolean(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"));
      }
      else
      {
        this.chkGroupComplete.Checked= clsPreferenceBridge.GroupProjectsByResultArea;
      }

      if (clsPreferences.HasProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒽᓊᓜᓔᓜ")))
      {
        this.chkTasks.Checked = clsPreferences.Boolean(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒽᓊᓜᓔᓜ"));
      }
      else
      {
        this.chkTasks.Checked= clsPreferenceBridge.ShowProjectTasks;
      }

      if (clsPreferences.HasProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓘᓛᓝᒫᓢᒹᓛᓒᓘᓛᓒᓝᓢ")))
      {
        this.chkDateComplete.Checked= clsPreferences.Boolean(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓘᓛᓝᒫᓢᒹᓛᓒᓘᓛᓒᓝᓢ"));
      }
      else
      {
        this.chkDateComplete.Checked= clsPreferenceBridge.SortProjectsByPriority;
      }
    }
    else
    {
      this.chkShowCompleted.Checked= clsPreferenceBridge.ShowCompletedProjects;
      this.chkGroupComplete.Checked= clsPreferenceBridge.GroupProjectsByResultArea;
      this.chkTasks.Checked = clsPreferenceBridge.ShowProjectTasks;
      this.chkDateComplete.Checked= clsPreferenceBridge.SortProjectsByPriority;
    }
  }

  protected override void Dispose( bool disposing )
  {
    if( disposing )
    {
      // Uncouple our "idle" event handler.
      System.Windows.Forms.Application.Idle -= new System.EventHandler(this.Idle);

      if(components != null)
      {
        components.Dispose();
      }

      if (mimgProject != null)
      {
        mimgProject.Dispose();
        mimgProject= null;
      }

      if (mimgFolder != null)
      {
        mimgFolder.Dispose();
        mimgFolder= null;
      }

      if (mimgGoal != null)
      {
        mimgGoal.Dispose();
        mimgGoal= null;
      }

      if (this.mimgTask != null)
      {
        mimgTask.Dispose();
        mimgTask= null;
      }

      if (this.mclsRecordProvider != null)
      {
        // Removing a new delegate for the same instance and method removes the matching
        // subscription from Bind.
        this.mclsRecordProvider.Modified -= new EventHandler(this.Records_DataChanged);
        this.mclsRecordProvider.Modified -= new EventHandler(this.Records_DataChanged2);
        this.mclsRecordProvider= null;
      }

      if (this.mclsPreferences != null)
      {
        mclsPreferences= null;
      }
    }

    base.Dispose( disposing );
  }

  #region ItemDoubleClicked Support

  protected virtual void OnItemDoubleClicked(RecordEventArgs oArgs)
  {
    if (ItemDoubleClicked != null)
    {
      ItemDoubleClicked(this, oArgs);
    }
  }
  #endregion

  #region Properties

  /// <summary>
  /// The image list indexes are 0 project, 1 task, 2 dream and 3 goal; the constructor pads the
  /// list to at least four images so these indexes exist.
  /// </summary>
  protected Image ProjectIcon
  {
    get
    {
      if (mimgProject == null)
      {
        mimgProject = this.imgRecordTypes.Images[0];
      }
      return mimgProject;
    }
  }

  protected Image GoalIcon
  {
    get
    {
      if (mimgGoal == null)
      {
        mimgGoal = this.imgRecordTypes.Images[3];
      }
      return mimgGoal;
    }
  }

  protected Image DreamIcon
  {
    get
    {
      if (mimgFolder == null)
      {
        mimgFolder = this.imgRecordTypes.Images[2];
      }
      return mimgFolder;
    }
  }

  protected Image TaskIcon
  {
    get
    {
      if (mimgTask == null)
      {
        mimgTask = this.imgRecordTypes.Images[1];
      }
      return mimgTask;
    }
  }

  public bool ShowCompleted
  {
    get
    {
      return this.chkShowCompleted.Checked;
    }
  }
  /// <summary>
  /// Reads the grouping checkbox; true places nodes under result-area nodes.
  /// </summary>
  public bool ShowProjects
  {
    get
    {
      return this.chkGroupComplete.Checked;
    }
  }
  public bool ShowTasks
  {
    get
    {
      return this.chkTasks.Checked;
    }
  }


  public ResourceCategoryRecord Filter
  {
    get
    {
      return this.mclsFilter;
    }
    set
    {
      this.mclsFilter= value;
    }
  }

  #endregion

  #region "Windows Forms Designer generated code"
  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
		this.components = new System.ComponentModel.Container();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectTreePanel));
		Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
		this.chkShowCompleted = new System.Windows.Forms.CheckBox();
		this.treeRecords = new ExtendedTreeBase();
		this.imgRecordTypes = new System.Windows.Forms.ImageList(this.components);
		this.chkGroupComplete = new System.Windows.Forms.CheckBox();
		this.chkTasks = new System.Windows.Forms.CheckBox();
		this.chkDateComplete = new System.Windows.Forms.CheckBox();
		((System.ComponentModel.ISupportInitialize)(this.treeRecords)).BeginInit();
		this.SuspendLayout();
		// 
		// chkShowCompleted
		// 
		this.chkShowCompleted.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.chkShowCompleted.Location = new System.Drawing.Point(8, 8);
		this.chkShowCompleted.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒬᓘᓖᓙᓕᓎᓝᓎᓍᒹᓛᓘᓓᓎᓌᓝᓜᒫᓘᓡ");
		this.chkShowCompleted.Size = new System.Drawing.Size(152, 24);
		this.chkShowCompleted.TabIndex = 1;
		this.chkShowCompleted.Text = StringDecoder.Decode("ᒼᓑᓘᓠᒉᒏᒬᓘᓖᓙᓕᓎᓝᓎᓍᒉᒹᓛᓘᓓᓎᓌᓝᓜ");
		this.chkShowCompleted.CheckedChanged += new System.EventHandler(this.chkShowCompleted_CheckedChanged);
		// 
		// treeRecords
		// 
		this.treeRecords.AllowAutoDragScrolling = false;
		this.treeRecords.AllowDrop = true;
		this.treeRecords.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
          | System.Windows.Forms.AnchorStyles.Left)
          | System.Windows.Forms.AnchorStyles.Right);
		this.treeRecords.SetAllowDrag(false);
		this.treeRecords.ExpandOnDoubleClick = false;
		this.treeRecords.ImageList = this.imgRecordTypes;
		this.treeRecords.Location = new System.Drawing.Point(0, 112);
		this.treeRecords.Name = StringDecoder.Decode("ᓖᒹᓛᓘᓓᓎᓌᓝᒽᓛᓎᓎ");
		this.treeRecords.NodeEditEnabled = false;
		_override1.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
		_override1.AllowCut = Infragistics.Win.DefaultableBoolean.False;
		_override1.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
		_override1.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
		_override1.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
		_override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
		_override1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
		this.treeRecords.Override = _override1;
		this.treeRecords.SetShowCheckboxes(false);
		this.treeRecords.Size = new System.Drawing.Size(216, 232);
		this.treeRecords.TabIndex = 0;
		this.treeRecords.SelectionDragStart += new System.EventHandler(this.treeRecords_SelectionDragStart);
		// 
		// imgRecordTypes
		// 
		this.imgRecordTypes.ImageSize = new System.Drawing.Size(16, 16);
		this.imgRecordTypes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringDecoder.Decode("ᓖᒲᓖᓊᓐᓎᒵᓒᓜᓝᒗᒲᓖᓊᓐᓎᒼᓝᓛᓎᓊᓖ"))));
		this.imgRecordTypes.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// chkGroupComplete
		// 
		this.chkGroupComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.chkGroupComplete.Location = new System.Drawing.Point(8, 32);
		this.chkGroupComplete.Name = StringDecoder.Decode("ᓖᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒫᓘᓡ");
		this.chkGroupComplete.Size = new System.Drawing.Size(128, 24);
		this.chkGroupComplete.TabIndex = 2;
		this.chkGroupComplete.Text = StringDecoder.Decode("ᒏᒰᓛᓘᓞᓙᒉᓋᓢᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊ");
		this.chkGroupComplete.CheckedChanged += new System.EventHandler(this.chkGroupComplete_CheckedChanged);
		// 
		// chkTasks
		// 
		this.chkTasks.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.chkTasks.Location = new System.Drawing.Point(8, 56);
		this.chkTasks.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒽᓊᓜᓔᓜᒫᓘᓡ");
		this.chkTasks.Size = new System.Drawing.Size(88, 24);
		this.chkTasks.TabIndex = 3;
		this.chkTasks.Text = StringDecoder.Decode("ᒼᓑᓘᓠᒉᒏᒽᓊᓜᓔᓜ");
		this.chkTasks.CheckedChanged += new System.EventHandler(this.chkTasks_CheckedChanged);
		// 
		// chkDateComplete
		// 
		this.chkDateComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.chkDateComplete.Location = new System.Drawing.Point(8, 80);
		this.chkDateComplete.Name = StringDecoder.Decode("ᓖᒼᓘᓛᓝᒫᓢᒹᓛᓒᓘᓛᓒᓝᓢᒫᓘᓡ");
		this.chkDateComplete.Size = new System.Drawing.Size(88, 24);
		this.chkDateComplete.TabIndex = 4;
		this.chkDateComplete.Text = StringDecoder.Decode("ᒼᓘᓛᓝᒉᓋᓢᒉᒏᒹᓛᓒᓘᓛᓒᓝᓢ");
		this.chkDateComplete.CheckedChanged += new System.EventHandler(this.chkDateComplete_CheckedChanged);
		// 
		// ProjectTreePanel
		// 
		this.Controls.Add(this.chkTasks);
		this.Controls.Add(this.chkGroupComplete);
		this.Controls.Add(this.treeRecords);
		this.Controls.Add(this.chkShowCompleted);
		this.Controls.Add(this.chkDateComplete);
		this.Name = StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕ");
		this.Size = new System.Drawing.Size(216, 344);
		this.Load += new System.EventHandler(this.load);
		((System.ComponentModel.ISupportInitialize)(this.treeRecords)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

  #region Checkbox and RecordProvider Events
  /// <summary>
  /// Rebuilds only when the checkbox differs from the stored value; this keeps ApplySettings, which
  /// stores nothing, from causing rebuilds. The new value goes to the preferences when present,
  /// else to the model.
  /// </summary>
  private void chkGroupComplete_CheckedChanged(object sender, EventArgs e)
  {
    bool blnGroup= false;
    if (mclsPreferences != null && mclsPreferences.HasProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ")))
    {
      blnGroup= mclsPreferences.Boolean(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"));
    }
    else
    {
      blnGroup= mclsRecordProvider.GroupProjectsByResultArea;
    }

    if (blnGroup != this.chkGroupComplete.Checked)
    {
      if (mclsPreferences != null)
      {
        mclsPreferences.SetProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒰᓛᓘᓞᓙᒫᓢᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"), chkGroupComplete.Checked, true);
      }
      else
      {
        mclsRecordProvider.GroupProjectsByResultArea= this.chkGroupComplete.Checked;
      }
      RebuildTree(false);
    }
  }

  /// <summary>
  /// Same compare, store and rebuild pattern as the grouping handler, for the tasks setting.
  /// </summary>
  private void chkTasks_CheckedChanged(object sender, EventArgs e)
  {
    bool blnShowTasks= false;
    if (mclsPreferences != null && mclsPreferences.HasProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒽᓊᓜᓔᓜ")))
    {
      blnShowTasks= mclsPreferences.Boolean(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒽᓊᓜᓔᓜ"));
    }
    else
    {
      blnShowTasks= mclsRecordProvider.ShowProjectTasks;
    }

    if (blnShowTasks != this.chkTasks.Checked)
    {
      if (mclsPreferences != null)
      {
        this.mclsPreferences.SetProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒽᓊᓜᓔᓜ"), chkTasks.Checked, true);
      }
      else
      {
        this.mclsRecordProvider.ShowProjectTasks= chkTasks.Checked;
      }
      RebuildTree(false);
    }

  }

  /// <summary>
  /// Same pattern, for the completed-items setting.
  /// </summary>
  private void chkShowCompleted_CheckedChanged(object sender, EventArgs e)
  {
    bool blnShowCompleted= false;
    if (mclsPreferences != null && mclsPreferences.HasProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒬᓘᓖᓙᓕᓎᓝᓎᓍᒹᓛᓘᓓᓎᓌᓝᓜ")))
    {
      blnShowCompleted= mclsPreferences.Boolean(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒬᓘᓖᓙᓕᓎᓝᓎᓍᒹᓛᓘᓓᓎᓌᓝᓜ"));
    }
    else
    {
      blnShowCompleted= mclsRecordProvider.ShowCompletedProjects;
    }

    if (blnShowCompleted != this.chkShowCompleted.Checked)
    {
      if (mclsPreferences != null)
      {
        mclsPreferences.SetProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓑᓘᓠᒬᓘᓖᓙᓕᓎᓝᓎᓍᒹᓛᓘᓓᓎᓌᓝᓜ"), chkShowCompleted.Checked, true);
      }
      else
      {
        mclsRecordProvider.ShowCompletedProjects= chkShowCompleted.Checked;
      }
      RebuildTree(false);
    }
  }

  /// <summary>
  /// Same pattern, for the priority sort setting, which also picks the node text format and the
  /// comparer.
  /// </summary>
  private void chkDateComplete_CheckedChanged(object sender, EventArgs e)
  {

    bool blnSortByDateCompleted= false;
    if (mclsPreferences != null && mclsPreferences.HasProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓘᓛᓝᒫᓢᒹᓛᓒᓘᓛᓒᓝᓢ")))
    {
      blnSortByDateCompleted= mclsPreferences.Boolean(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓘᓛᓝᒫᓢᒹᓛᓒᓘᓛᓒᓝᓢ"));
    }
    else
    {
      blnSortByDateCompleted= mclsRecordProvider.SortProjectsByPriority;
    }

    if (blnSortByDateCompleted != this.chkDateComplete.Checked)
    {
      if (mclsPreferences != null)
      {
        mclsPreferences.SetProperty(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᓜᒹᓊᓗᓎᓕᒘᒼᓘᓛᓝᒫᓢᒹᓛᓒᓘᓛᓒᓝᓢ"), chkDateComplete.Checked, true);
      }
      else
      {
        mclsRecordProvider.SortProjectsByPriority= chkDateComplete.Checked;
      }
      RebuildTree(false);
    }
  }
  #endregion

  ///	<summary>Check if we should update the control with pending updates</summary>
  void Idle(object sender, System.EventArgs e)
  {
    try
    {
      // Example: a change at t=0 sets the timestamp; idle at t=5 does nothing and idle at t=11
      // rebuilds.
      if (mblnPendingUpdate && mclsRecordProvider != null)
      {
        DateTime datNow= DateTime.Now;

        // There are some pending dirty data in our record provider
        if (( datNow - mdatLastTimeUpdated).TotalSeconds > 10)
        {
          if (this.mclsFilter == null || !this.mclsFilter.IsEdit)
          {
            mblnPendingUpdate = false;
            RebuildTree(false);
          }
          else
          {
            // Restarting the timer makes the rebuild wait another ten seconds after the edit is
            // seen.
            mdatLastTimeUpdated= datNow;
          }
        }
      }
    }
    catch (Exception objEx)
    {
      // Exceptions are logged here instead of escaping the idle event handler.
      ModelApplication.Instance.LogException(objEx, true);
    }
  }

  private void load(object sender, EventArgs e)
  {
  }

  private void treeRecords_DoubleClick( object sender, EventArgs e)
  {
    UltraTreeNode clsNode = treeRecords.ActiveNode;
    // Only nodes whose Tag is a DataRecord raise the event.
    if (clsNode != null && clsNode.Tag is DataRecord)
    {
      this.OnItemDoubleClicked(new RecordEventArgs(null, 0, clsNode.Tag));
    }
  }
  private void treeRecords_SelectionDragStart(object sender, EventArgs e)
  {
    // Drags the record of the active node (a project, task or result area), for example onto the
    // schedule.
    UltraTreeNode clsNode = treeRecords.ActiveNode;
    if (clsNode != null && clsNode.Tag is DataRecord)
    {
      treeRecords.DoDragDrop(clsNode.Tag, DragDropEffects.Copy | DragDropEffects.Move);
    }
  }
  private void treeRecords_MouseEnter(object sender, System.EventArgs e)
  {
    if (mblnPendingUpdate && treeRecords != null)
    {
      // Shows pending changes as soon as the pointer enters, ignoring the ten-second delay.
      RebuildTree(false);
    }
  }
  private void Records_DataChanged( object sender, EventArgs e)
  {
    // Only the first change after a rebuild sets the timestamp, so a stream of changes cannot push
    // the idle rebuild back forever.
    if (!mblnPendingUpdate)
    {
      mblnPendingUpdate= true;
      mdatLastTimeUpdated= DateTime.Now;
    }
  }

  private void Records_DataChanged2( object sender, EventArgs e)
  {
    // Marks pending only while tasks are shown and nothing is pending yet.
    if (this.chkTasks.Checked && !mblnPendingUpdate )
    {
      mblnPendingUpdate= true;
      mdatLastTimeUpdated= DateTime.Now;
    }
  }

  /// <summary>
  /// Used to sort our treeview nodes
  /// </summary>
  protected class PriorityComparer : IComparer
  {
    /// <summary>
    /// Order: tree nodes before other objects; result-area nodes before every other node, by
    /// priority; two projects or two tasks by priority; a project before a task; any other pair
    /// equal. Example: projects with priority 2 and 5 give 2.CompareTo(5), a negative value.
    /// </summary>
    public int Compare(object objX, object objY) 
    {
      UltraTreeNode clsXNode= objX as UltraTreeNode;
      UltraTreeNode clsYNode= objY as UltraTreeNode;	    
      if (clsXNode != null && clsYNode != null)
      {
        ResultArea clsXResultArea= clsXNode.Tag as ResultArea;
        ResultArea clsYResultArea= clsYNode.Tag as ResultArea;
        if (clsXResultArea != null && clsYResultArea != null)
        {
          return clsXResultArea.Priority.CompareTo(clsYResultArea.Priority);
        }
        if (clsXResultArea != null)
        {
          return -1;
        }
        if (clsYResultArea != null)
        {
          return 1;
        }
        ProjectEntity clsXProject= clsXNode.Tag as ProjectEntity;
        ProjectEntity clsYProject= clsYNode.Tag as ProjectEntity;
        if (clsXProject != null && clsYProject != null)
        {
          return clsXProject.Priority.CompareTo(clsYProject.Priority);
        }				
        TaskRecord clsXTask= clsXNode.Tag as TaskRecord;
        TaskRecord clsYTask= clsYNode.Tag as TaskRecord;				
        if (clsXTask != null && clsYTask != null)
        {
          return clsXTask.Priority.CompareTo(clsYTask.Priority);
        }
        // Reached only when the pair is not two projects or two tasks, so a project on either side
        // is placed first.
        if (clsXProject != null)
        {
          return -1;
        }
        if (clsYProject != null)
        {
          return 1;
        }
        return 0;
      }
      else if (clsXNode != null)
      {
        return -1;
      }
      else if (clsYNode != null)
      {
        return 1;
      }
      return 0;
    }
  }  
}
