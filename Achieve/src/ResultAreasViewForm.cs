/*
 * Hosts a category grid view inside a view-container form and surrounds it with four toolbar dock
 * areas driven by one toolbars manager. The constructor builds the dock areas and manager first,
 * then hands the manager to the base class for toolbar registration and the outline menu. The grid
 * itself is created later, when the base asks for its child view, and it stays reachable through
 * GetChildView. ScoredRecord is a progress entry whose score is clamped to 1–10 and whose date
 * defaults to today. A stored score of zero switches its display texts to alternate values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Dalriza.Achieve.DGP;
using Infragistics.Win.UltraWinToolbars;

public partial class ResultAreasViewForm : ViewContainerForm
{
    #region Public Constructors

    /// <summary>
    /// InitializeObject must run first because it creates udockManager; the two registration calls
    /// receive that field and would get null if the order were swapped.
    /// </summary>
    public ResultAreasViewForm(DocumentModel database, bool directMode)
        : base(database, directMode)
    {
        InitializeObject();
        RegisterToolbarsManager(udockManager);
        AddViewInOutlineMenu(udockManager);
    }

    /// <summary>
    /// Builds the grid over the shared document model, parents it to this form to fill it, and
    /// keeps it in proactiveViewCore, so GetChildView returns null until this has run.
    /// </summary>
    protected override ChildViewBase CreateChildView(DocumentModel viewSharedSource)
    {
        proactiveViewCore = new CategoryGridView(viewSharedSource);
        proactiveViewCore.Parent = this;
        proactiveViewCore.Dock = DockStyle.Fill;
        return proactiveViewCore;
    }
    #endregion

    #region Public Deconstructor Overrides

    /// <summary>
    /// udockManager was constructed with components as its container, so disposing the container
    /// also disposes the toolbars manager.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        { components.Dispose(); }
        base.Dispose(disposing);
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Returns this form's ID for the Model View.
    /// </summary>
    public override object ModelViewContainerId { get { return (int)DocumentViewContainerId.ResultAreas; } }

    public CategoryGridView GetChildView() { return proactiveViewCore; }
    #endregion

    #region Private Methods

    /// <summary>
    /// This private method is used to initialize this object
    /// </summary>
    private void InitializeObject()
    {
        // The container has to exist before the manager, whose constructor takes it.
        components = new System.ComponentModel.Container();
        udockManager = new UltraToolbarsManager(components);
        leftDockArea = new UltraToolbarsDockArea();
        rightDockArea = new UltraToolbarsDockArea();
        topDockArea = new UltraToolbarsDockArea();
        bottomDockArea = new UltraToolbarsDockArea();

        ((System.ComponentModel.ISupportInitialize)(this.udockManager)).BeginInit();
        // Layout stays suspended and the manager stays in BeginInit until EndInit and ResumeLayout
        // at the end of this method, so the dock areas are added as a single batch.
        this.SuspendLayout();
        this.udockManager.DockWithinContainer = this;

        //
        // leftDockArea
        // 
        leftDockArea.BackColor = System.Drawing.SystemColors.Control;
        leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
        leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        // Each side area starts with zero thickness across its docking edge. The right area at
        // x=328 and the bottom area at y=263 sit on the far edges of the 328 by 263 client area
        // set below.
        leftDockArea.Location = new System.Drawing.Point(0, 0);
        leftDockArea.Name = StringDecoder.Decode("ᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
        leftDockArea.Size = new System.Drawing.Size(0, 263);
        leftDockArea.ToolbarsManager = this.udockManager;
        // 
        // rightDockArea
        // 
        rightDockArea.BackColor = System.Drawing.SystemColors.Control;
        rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
        rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        rightDockArea.Location = new System.Drawing.Point(328, 0);
        rightDockArea.Name = StringDecoder.Decode("ᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
        this.rightDockArea.Size = new System.Drawing.Size(0, 263);
        rightDockArea.ToolbarsManager = this.udockManager;
        // 
        // topDockArea
        // 
        topDockArea.BackColor = System.Drawing.SystemColors.Control;
        topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
        topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        topDockArea.Location = new System.Drawing.Point(0, 0);
        topDockArea.Name = StringDecoder.Decode("ᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
        this.topDockArea.Size = new System.Drawing.Size(328, 0);
        topDockArea.ToolbarsManager = this.udockManager;
        // 
        // bottomDockArea
        // 
        bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
        bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
        bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        bottomDockArea.Location = new System.Drawing.Point(0, 263);
        bottomDockArea.Name = StringDecoder.Decode("ᓈᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
        this.bottomDockArea.Size = new System.Drawing.Size(328, 0);
        bottomDockArea.ToolbarsManager = this.udockManager;
        // 
        // ResultAreasViewForm
        // 
        AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(328, 263);
        this.Controls.Add(this.leftDockArea);
        this.Controls.Add(this.rightDockArea);
        this.Controls.Add(this.topDockArea);
        this.Controls.Add(this.bottomDockArea);
        this.Name = StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ");
        this.Text = StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᓜ");

        ((System.ComponentModel.ISupportInitialize)(this.udockManager)).EndInit();
        // Passing false resumes layout without forcing an immediate layout pass.
        this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private UltraToolbarsManager udockManager;
    private UltraToolbarsDockArea leftDockArea;
    private UltraToolbarsDockArea rightDockArea;
    private UltraToolbarsDockArea topDockArea;
    private UltraToolbarsDockArea bottomDockArea;
    private CategoryGridView proactiveViewCore;

    #endregion Private Methods
}

public class ScoredRecord : ProgressEntry
{
	#region Public Constructors

	public ScoredRecord(ProjectDataSet database)
		: base(database)
	{
		InitializeObject();
	}

	public ScoredRecord(ScoredRecord source)
		: base(source)
	{
		InitializeObject();
	}

	public ScoredRecord(DataRowView dataRow, DataViewRecordList table)
		: base(dataRow, table)
	{
		InitializeObject();
	}

	/// <summary>
	/// This constructor skips InitializeObject, so a record built from a bare row keeps whatever
	/// date the row holds.
	/// </summary>
	public ScoredRecord(DataRow row)
		: base(row)
	{
	}
	#endregion

	#region Private Methods

	private void InitializeObject()
	{
		// Fills in today's date only when no date is set, so an existing date is never
		// overwritten.
		if (!HasDate)
		{ Date = DateTime.Today; }
	}
	#endregion

	#region Public Methods

	/// <summary>
	/// Writes base.Score directly and so bypasses the clamping setter. In the code shown, this is
	/// how the score reaches 0 and turns on DetailSyncEnabled.
	/// </summary>
	public void TypedInformationForm()
	{
		base.Score = 0;
	}
	#endregion

	#region Public Accessors

	public override byte Score
	{
		get
		{
			return base.Score;
		}
		set
		{
			// Clamps to the range 1..10 before storing. For example, 0 becomes 1, 15 becomes 10
			// and 7 stays 7, so this setter can never store 0.
			base.Score = (byte)Math.Max(1, Math.Min(10, (int)value));
		}
	}

	public bool DetailSyncEnabled
	{
		// Because the setter never stores less than 1, this is true only when the base score is 0,
		// whether set by TypedInformationForm or already present in the underlying data.
		get { return Score <= 0; }
	}

	[FieldName("TypeText")]
	public virtual string TypeText
	{
		get
		{
			// The type and score texts both switch on the same DetailSyncEnabled test, so they
			// change together.
			if (DetailSyncEnabled)
			{ return StringDecoder.Decode("ᓀᓒᓗ"); }
			return StringDecoder.Decode("ᒼᓌᓘᓛᓎ");
		}
	}

	[FieldName("ScoreText")]
	public virtual string ScoreText
	{
		get
		{
			if (DetailSyncEnabled)
			{ return StringDecoder.Decode("ᒷᒘᒪ"); }
			return base.Score.ToString();
		}
	}

	[FieldName("ReportDateText")]
	public virtual string ReportDateText
	{
		get
		{
			// Uses the current culture's short date format.
			return base.Date.ToShortDateString();
		}
	}
	#endregion
}
