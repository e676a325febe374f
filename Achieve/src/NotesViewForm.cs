/*
 * Hosts a single NotesView that fills the form, inside four toolbar dock areas run by one
 * UltraToolbarsManager, and answers find requests by selecting the matching note row. The
 * constructor builds the designer components, registers the toolbar manager with the base class,
 * and then calls OnDocumentChanged(true). CreateChildView stores the view it creates in
 * notesCategoriesForm, and ShowFindObject later selects rows in that same view, so the view must
 * exist before any find request arrives.
 */
using System.Windows.Forms;

/// <summary>
/// Hosts the notes view inside a toolbar dock frame and answers find requests for note items.
/// </summary>
public class NotesViewForm : ViewContainerForm, IFindObjectDisplay
{
	private System.ComponentModel.Container components;

	private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager achieveToolbarsManager;

	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea leftDockArea;

	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea rightDockArea;

	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea topDockArea;

	private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea bottomDockArea;

	private NotesView notesCategoriesForm;

	public NotesViewForm(DocumentModel recordDataSetCollection, bool appendRecordCollectionViewControlToViewPluginControlCollection)
		: base(recordDataSetCollection, appendRecordCollectionViewControlToViewPluginControlCollection)
	{
		InitializeComponent();
		// The manager must be built by InitializeComponent before it can be registered here.
		RegisterToolbarsManager(achieveToolbarsManager);
		OnDocumentChanged(true);
	}

	public bool ShowFindObject(object recordDisplay)
	{
		// Only NoteItem results are handled; returning false leaves any other found object for
		// another display.
		if (recordDisplay is NoteItem noteItem)
		{
			notesCategoriesForm.SelectRowById(noteItem.NoteItemId);
			return true;
		}
		return false;
	}

	protected override ChildViewBase CreateChildView(DocumentModel recordDataSetCollection)
	{
		// The field is kept so ShowFindObject can reach the same view it creates.
		return notesCategoriesForm = new NotesView(recordDataSetCollection)
		{
			Parent = this,
			Dock = DockStyle.Fill
		};
	}

	protected override void Dispose(bool bDisposing)
	{
		// The toolbar manager was created with components as its container, so disposing
		// components also disposes the manager.
		if (bDisposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(bDisposing);
	}

	/// <summary>
	/// Matches the Notes id that NoteItem.FindDisplayViewContainerId returns for ordinary notes.
	/// </summary>
	public override object ModelViewContainerId => (int)DocumentViewContainerId.Notes;

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		achieveToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(components);
		leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		((System.ComponentModel.ISupportInitialize)achieveToolbarsManager).BeginInit();
		SuspendLayout();
		achieveToolbarsManager.DockWithinContainer = this;
		leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		leftDockArea.BackColor = System.Drawing.SystemColors.Control;
		leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		leftDockArea.Location = new System.Drawing.Point(0, 0);
		leftDockArea.Name = StringDecoder.Decode("ᓈᒷᓘᓝᓎᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		leftDockArea.Size = new System.Drawing.Size(0, 307);
		leftDockArea.ToolbarsManager = achieveToolbarsManager;
		rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		rightDockArea.BackColor = System.Drawing.SystemColors.Control;
		rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		rightDockArea.Location = new System.Drawing.Point(376, 0);
		rightDockArea.Name = StringDecoder.Decode("ᓈᒷᓘᓝᓎᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		rightDockArea.Size = new System.Drawing.Size(0, 307);
		rightDockArea.ToolbarsManager = achieveToolbarsManager;
		topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		topDockArea.BackColor = System.Drawing.SystemColors.Control;
		topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		topDockArea.Location = new System.Drawing.Point(0, 0);
		topDockArea.Name = StringDecoder.Decode("ᓈᒷᓘᓝᓎᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		topDockArea.Size = new System.Drawing.Size(376, 0);
		topDockArea.ToolbarsManager = achieveToolbarsManager;
		bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
		bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
		bottomDockArea.Location = new System.Drawing.Point(0, 307);
		bottomDockArea.Name = StringDecoder.Decode("ᓈᒷᓘᓝᓎᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		bottomDockArea.Size = new System.Drawing.Size(376, 0);
		bottomDockArea.ToolbarsManager = achieveToolbarsManager;
		base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		base.ClientSize = new System.Drawing.Size(376, 307);
		base.Controls.Add(leftDockArea);
		base.Controls.Add(rightDockArea);
		base.Controls.Add(topDockArea);
		base.Controls.Add(bottomDockArea);
		base.Name = StringDecoder.Decode("ᒷᓘᓝᓎᓜᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ");
		base.Text = StringDecoder.Decode("ᒷᓘᓝᓎᓜ");
		((System.ComponentModel.ISupportInitialize)achieveToolbarsManager).EndInit();
		ResumeLayout(false);
	}
}
