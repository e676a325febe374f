/*
 * Shows a single-branch tree for a chooser selection: the chain of result areas above the first
 * filtered entry, root first, then the filtered entries, each nested under the one before. Label
 * editing and the copy, cut, paste and delete actions are switched off in InitializeComponent.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

using Dalriza.Record;
using Dalriza.Achieve.PTA;
using Dalriza.Achieve.Model;

public class ProjectTreeView : System.Windows.Forms.UserControl
{
    private ExtendedTreeBase tv;
    private ImageList imageList1;
    private System.ComponentModel.IContainer components;
	
	public ProjectTreeView()
	{
        InitializeComponent();
	}

	public void ClearTree()
	{
        tv.Nodes.Clear();
	}

	/// <summary>
	/// The first filtered entry, if there is one, replaces pFilter as the source of the result
	/// area: a project gives its ResultArea and a task its DirectResultArea. plFilteredResultAreas
	/// must not be null, because its Count is read first.
	/// </summary>
	public void PopulateTree(TaskChooserEntry pFilter, ArrayList plFilteredResultAreas)
	{
        tv.Nodes.Clear();

        UltraTreeNode _cnode, _pnode = null;
        TaskChooserEntry _filter = pFilter;
        if (plFilteredResultAreas.Count > 0)
            _filter = (TaskChooserEntry)plFilteredResultAreas[0];

        ResultArea _resultArea = null;
        ProjectEntity _resultAreaProject;
        TaskRecord _t;

        if (_filter != null)
        {
            if (_filter.IsProject)
            {
                _resultAreaProject = (ProjectEntity)_filter.EntryRecord;
                if (_resultAreaProject != null)
                    _resultArea = _resultAreaProject.ResultArea;
            }
            else
            {
                _t = _filter.EntryRecord as TaskRecord;
                if (_t != null)
                    _resultArea = _t.DirectResultArea;
            }
        }

        ArrayList _rootAreas = new ArrayList();
		
        //We need to establish a result hierarchy based on the filterd line items
        for (; _resultArea != null; _resultArea = _resultArea.ParentResultArea)
            _rootAreas.Add(_resultArea);

        // Areas were collected from the leaf upward, so reversing puts the outermost area at the
        // top: with A above B above C, the list C, B, A becomes A, B, C.
        _rootAreas.Reverse();

        foreach (ResultArea _rr in _rootAreas)
        {
            _cnode = new UltraTreeNode(_rr.ResultAreaId.ToString(), _rr.Name);
            _cnode.Override.NodeAppearance.Image = 2; //Double Arrow on Paper Result Area
            
            if (_pnode != null)
                _pnode.Nodes.Add(_cnode);
            else
                tv.Nodes.Add(_cnode);

            _pnode = _cnode;
        }

        //Now we need to load the filtered items as children of current
        //_lowest result area
        foreach (TaskChooserEntry _fltr in plFilteredResultAreas)
        {
            _cnode = new UltraTreeNode(_fltr.Id.ToString(), _fltr.ParentTreeDisplayText);
            
            if (_fltr.IsProject)
            {
                ProjectEntity _asProj = _fltr.EntryRecord as ProjectEntity;
                if (_asProj != null)
                {
                    // Project types outside these three cases leave the image unset, and a project
                    // entry whose record is not a ProjectEntity gets the plain project image.
                    switch (_asProj.ProjectType)
                    {
                        case ProjectGoalType.Dream:
                            _cnode.Override.NodeAppearance.Image = 3; //Cloud on Paper Icon
                            break;
                        case ProjectGoalType.Goal:
                            _cnode.Override.NodeAppearance.Image = 4; //Goal Icon
                            break;
                        case ProjectGoalType.Project:
                            _cnode.Override.NodeAppearance.Image = 0; //Double Arrow on Paper
                            break;
                    }
                }
                else
                    _cnode.Override.NodeAppearance.Image = 0; //Double Arrow on Paper
            }
            else
                _cnode.Override.NodeAppearance.Image = 1;   //Arrow on paper

            // Called after the image is chosen, so the entry's adjustments are applied on top of
            // it.
            _fltr.AdjustParentTreeAppearance(_cnode);

            if (_pnode != null)
            {
                _pnode.Nodes.Add(_cnode);
                _pnode.Expanded = true;
            }
            else
                tv.Nodes.Add(_cnode);

            // Each entry becomes the parent of the next, so several filtered entries form a chain
            // rather than siblings.
            _pnode = _cnode;
        }
        
        tv.ExpandAll();
	}
	
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// The tree fills the control, keeps its selection visible when it loses focus, and draws its
	/// icons from a 16-pixel image list loaded from the control's resources.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinTree.Override buttonOverrideSetting1 = new Infragistics.Win.UltraWinTree.Override();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectTreeView));
	    this.tv = new ExtendedTreeBase();
	    this.imageList1 = new System.Windows.Forms.ImageList(this.components);
	    ((System.ComponentModel.ISupportInitialize)(this.tv)).BeginInit();
	    this.SuspendLayout();
	    // 
	    // tv
	    // 
	    this.tv.AllowDrop = true;
	    this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
	    this.tv.HideSelection = false;
	    this.tv.FullRowSelect = false;
	    this.tv.ImageList = this.imageList1;
	    this.tv.Location = new System.Drawing.Point(0, 0);
	    this.tv.Name = StringDecoder.Decode("ᓖᒹᓊᓛᓎᓗᓝᒽᓛᓎᓎ");
	    this.tv.ShowLines = false;
	    buttonOverrideSetting1.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
	    buttonOverrideSetting1.AllowCut = Infragistics.Win.DefaultableBoolean.False;
	    buttonOverrideSetting1.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
	    buttonOverrideSetting1.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
	    buttonOverrideSetting1.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
	    this.tv.Override = buttonOverrideSetting1;
	    this.tv.ShowRootLines = false;
	    this.tv.Size = new System.Drawing.Size(144, 224);
	    this.tv.TabIndex = 0;
	    // 
	    // imageList1
	    // 
	    this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
	    this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringDecoder.Decode("ᓖᒲᓖᓊᓐᓎᒵᓒᓜᓝᒗᒲᓖᓊᓐᓎᒼᓝᓛᓎᓊᓖ"))));
	    this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
	    // 
	    // ProjectTreeView
	    // 
	    this.Controls.Add(this.tv);
	    this.Name = StringDecoder.Decode("ᒮᓗᓝᓛᓢᒹᓊᓛᓎᓗᓝᒽᓛᓎᓎ");
	    this.Size = new System.Drawing.Size(144, 224);
	    ((System.ComponentModel.ISupportInitialize)(this.tv)).EndInit();
	    this.ResumeLayout(false);

	}
}
