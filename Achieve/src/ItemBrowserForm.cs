/*
 * Shows one goal record at a time in read-only title and description boxes. The user can step
 * through a filtered list of goals, jump to a random goal weighted by each record's
 * ProgressDataVersion, open the shown goal's form, or jump to its parent goal. The constructor
 * reads the goals once through a GoalCollection and builds the list and its running weight totals,
 * and OnLoad makes the first weighted pick. Every button moves the shared index mnRandomCollection
 * and then calls ShowCurrentItem, which also sets the mobjCurrentRecord that the details and
 * parent-goal buttons depend on.
 */
using System;
using System.Windows.Forms;

public partial class ItemBrowserForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label mobjTitleLabel;
	private System.Windows.Forms.TextBox mobjTitleEdit;
	private System.Windows.Forms.Label mobjDescriptionLabel;
	private System.Windows.Forms.TextBox mobjDescriptionEdit;

    private Infragistics.Win.Misc.UltraButton mobjPreviousButton;
    private Infragistics.Win.Misc.UltraButton mobjNextButton;
    private Infragistics.Win.Misc.UltraButton mobjRandomButton;
    private Infragistics.Win.Misc.UltraButton mobjDetailsButton;
    private Infragistics.Win.Misc.UltraButton mobjFlowsToButton;

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Supplies the database the goal list is read from, and is passed on when the details form
    /// opens.
    /// </summary>
    private DocumentModel mobjEventGateways;
    /// <summary>
    /// Query over all goals in the database, sorted on Priority; only RebuildVisibleItems reads it,
    /// and only once.
    /// </summary>
    private GoalCollection mobjTableView;
    /// <summary>
    /// Null whenever no record is shown; the Details and Flow To handlers then do nothing.
    /// </summary>
    private ProjectRecord mobjCurrentRecord;
    /// <summary>
    /// mltRandomCollection holds running totals of the weights of mltActualCollection, index for
    /// index; mnRandomCollectionSize is the last total.
    /// </summary>
    private System.Collections.ArrayList mltActualCollection;
    /// <summary>
    /// Index into mltActualCollection of the record on screen; it is -1 when the list is empty, and
    /// Previous and Next then leave it there.
    /// </summary>
    private int mnRandomCollection;

    private System.Collections.ArrayList mltRandomCollection;

    private int mnRandomCollectionSize;

    public ItemBrowserForm(DocumentModel objEventGateways)
	{
        // Both lists must exist before RebuildVisibleItems runs below, because it only appends to
        // them.
        mltRandomCollection = new System.Collections.ArrayList();
        mltActualCollection = new System.Collections.ArrayList();

		InitializeComponent();

        this.mobjEventGateways = objEventGateways;
	    mobjTableView = new GoalCollection(this.mobjEventGateways.GetDatabase(), null);
	    mobjTableView.AddSort("Priority", true);

        this.RebuildVisibleItems();
    }
    
	/// <summary>
	/// Keeps only records passing TypedInformationForm, in priority order, then builds the running
	/// weight totals. Weights 2, 0, 3 give totals 2, 2, 5.
	/// </summary>
	protected void RebuildVisibleItems()
	{
        foreach (ProjectRecord relGateway in this.mobjTableView)
        {
            if (relGateway.TypedInformationForm)
            {
                this.mltActualCollection.Add(relGateway);
            }
        }
        
        // Both lists are appended to without clearing, so a second call would duplicate items.
        this.mnRandomCollectionSize = 0;
        foreach (ProjectRecord relGateway in this.mltActualCollection)
        {
            this.mnRandomCollectionSize = this.mnRandomCollectionSize + relGateway.ProgressDataVersion;
            this.mltRandomCollection.Add(this.mnRandomCollectionSize);
        }
	}

	/// <summary>
	/// Picks an index weighted by each record's share of the total, taking the first index whose
	/// running total is at least the drawn value. With totals 2, 2, 5, a 3 picks index 2. With no
	/// items it returns -1, which ShowCurrentItem shows as none.
	/// </summary>
	protected int RandomCollectionIndex()
	{
		// The drawn value is FormatInfo.a of the total, plus one, compared against the running
		// totals. A zero-weight record shares its total with the record before it, so it is never
		// the first index reached: with totals 2, 2, 5, index 1 is never picked.
		int randomValue = FormatInfo.a(this.mnRandomCollectionSize) + 1;
		int index = 0;
		while ((index < this.mltActualCollection.Count) &&
		(randomValue > (int) this.mltRandomCollection[index]))
		{
			index = index+1;
		}
        // Clamps a value beyond the last total to the last item.
        return System.Math.Min(index, this.mltActualCollection.Count - 1);
	}

    /// <summary>
    /// An index outside the list, such as -1 when empty, clears the current record and shows the
    /// none text.
    /// </summary>
    protected void ShowCurrentItem()
    {
        if ((this.mnRandomCollection >= 0) && (this.mnRandomCollection < this.mltActualCollection.Count))
        {
            mobjCurrentRecord = ((ProjectRecord) this.mltActualCollection[this.mnRandomCollection]);
            this.mobjTitleEdit.Text = this.mobjCurrentRecord.Title;
            this.mobjDescriptionEdit.Text = this.mobjCurrentRecord.Purpose;
        }
        else
        {
            mobjCurrentRecord = null;
            this.mobjTitleEdit.Text = "$Gateway.Dialog.Title.None";
            this.mobjDescriptionEdit.Text = "";
        }
    }

	protected override void OnLoad(EventArgs e)
	{
        base.OnLoad (e);
        // The pick runs at load, after the constructor has filled both lists.
        this.mnRandomCollection = this.RandomCollectionIndex();
        this.ShowCurrentItem();
	}

	private void mobjPreviousButton_Click(object sender, EventArgs e)
	{
        // At index 0, or -1 for an empty list, the index stays put and the same record is redrawn.
        if (this.mnRandomCollection > 0)
            this.mnRandomCollection = this.mnRandomCollection - 1;
        this.ShowCurrentItem();
	}

	private void mobjNextButton_Click(object sender, EventArgs e)
	{
        // Stops at the last index, so Next on the final record just redraws it.
        if (this.mnRandomCollection < this.mltActualCollection.Count - 1)
            this.mnRandomCollection = this.mnRandomCollection + 1;
        this.ShowCurrentItem();
	}

	private void mobjRandomButton_Click(object sender, EventArgs e)
	{
        this.mnRandomCollection = this.RandomCollectionIndex();
        this.ShowCurrentItem();
	}

	/// <summary>
	/// Opens the goal form of the goal shown.
	/// </summary>
	private void mobjDetailsButton_Click(object sender, EventArgs e)
	{
        // The form opens for this record's ProjectId.
        if (this.mobjCurrentRecord != null)
            ViewFactory.OpenInformationForm(this.mobjEventGateways, 80, this.mobjCurrentRecord.ProjectId, typeof(GoalMainForm), false);
	}

	/// <summary>
	/// Shows the goal the shown goal flows to (its parent goal).
	/// </summary>
	private void mobjFlowsToButton_Click(object sender, EventArgs e)
	{
        if (this.mobjCurrentRecord == null)
            return;
        // Searches only the filtered list, so a parent that failed TypedInformationForm leaves the
        // shown record unchanged, as does a missing one. If several records share that GoalId, the
        // first in list order wins.
        for (int index = 0; index < this.mltActualCollection.Count; index++)
        {
            if (((ProjectRecord) this.mltActualCollection[index]).GoalId == this.mobjCurrentRecord.ParentGoalId)
            {
                this.mnRandomCollection = index;
                this.ShowCurrentItem();
                return;
            }
        }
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

	#region Windows dlg Designer generated code
	/// <summary>
	/// Builds the read-only title and description boxes and five bottom-anchored buttons, and hooks
	/// each button's Click to its handler above; the description box stretches with the form.
	/// </summary>
	private void InitializeComponent()
	{
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ItemBrowserForm));
        this.mobjTitleLabel = new System.Windows.Forms.Label();
        this.mobjTitleEdit = new System.Windows.Forms.TextBox();
        this.mobjDescriptionLabel = new System.Windows.Forms.Label();
        this.mobjDescriptionEdit = new System.Windows.Forms.TextBox();
        this.mobjPreviousButton = new Infragistics.Win.Misc.UltraButton();
        this.mobjRandomButton = new Infragistics.Win.Misc.UltraButton();
        this.mobjNextButton = new Infragistics.Win.Misc.UltraButton();
        this.mobjDetailsButton = new Infragistics.Win.Misc.UltraButton();
        this.mobjFlowsToButton = new Infragistics.Win.Misc.UltraButton();

        this.SuspendLayout();
        this.mobjTitleLabel.Location = new System.Drawing.Point(8, 8);
        this.mobjTitleLabel.Name = "mobjTitleLabel";
        this.mobjTitleLabel.Size = new System.Drawing.Size(40, 23);
        this.mobjTitleLabel.TabIndex = 5;
        this.mobjTitleLabel.Text = "Title";
        this.mobjTitleEdit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
        this.mobjTitleEdit.Location = new System.Drawing.Point(8, 24);
        this.mobjTitleEdit.Multiline = true;
        this.mobjTitleEdit.Name = "mobjTitleEdit";
        this.mobjTitleEdit.ReadOnly = true;
        this.mobjTitleEdit.Size = new System.Drawing.Size(456, 40);
        this.mobjTitleEdit.TabIndex = 6;
        this.mobjTitleEdit.Text = "";
        this.mobjDescriptionLabel.Location = new System.Drawing.Point(8, 72);
        this.mobjDescriptionLabel.Name = "mobjDescriptionLabel";
        this.mobjDescriptionLabel.TabIndex = 7;
        this.mobjDescriptionLabel.Text = "Description";
        this.mobjDescriptionEdit.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
        this.mobjDescriptionEdit.Location = new System.Drawing.Point(8, 88);
        this.mobjDescriptionEdit.Multiline = true;
        this.mobjDescriptionEdit.Name = "mobjDescriptionEdit";
        this.mobjDescriptionEdit.ReadOnly = true;
        this.mobjDescriptionEdit.Size = new System.Drawing.Size(456, 104);
        this.mobjDescriptionEdit.TabIndex = 8;
        this.mobjDescriptionEdit.Text = "";
        this.mobjPreviousButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.mobjPreviousButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.mobjPreviousButton.Location = new System.Drawing.Point(24, 200);
        this.mobjPreviousButton.Name = "mobjPreviousButton";
        this.mobjPreviousButton.TabIndex = 0;
        this.mobjPreviousButton.Text = "Previous";
        this.mobjPreviousButton.Click += new System.EventHandler(this.mobjPreviousButton_Click);
        this.mobjRandomButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.mobjRandomButton.Location = new System.Drawing.Point(112, 200);
        this.mobjRandomButton.Name = "mobjRandomButton";
        this.mobjRandomButton.TabIndex = 1;
        this.mobjRandomButton.Text = "Random";
        this.mobjRandomButton.Click += new System.EventHandler(this.mobjRandomButton_Click);
        this.mobjNextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.mobjNextButton.Location = new System.Drawing.Point(200, 200);
        this.mobjNextButton.Name = "mobjNextButton";
        this.mobjNextButton.TabIndex = 2;
        this.mobjNextButton.Text = "Next";
        this.mobjNextButton.Click += new System.EventHandler(this.mobjNextButton_Click);
        this.mobjDetailsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.mobjDetailsButton.Location = new System.Drawing.Point(288, 200);
        this.mobjDetailsButton.Name = "mobjDetailsButton";
        this.mobjDetailsButton.TabIndex = 3;
        this.mobjDetailsButton.Text = "Details...";
        this.mobjDetailsButton.Click += new System.EventHandler(this.mobjDetailsButton_Click);
        this.mobjFlowsToButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.mobjFlowsToButton.Location = new System.Drawing.Point(376, 200);
        this.mobjFlowsToButton.Name = "mobjFlowsToButton";
        this.mobjFlowsToButton.TabIndex = 4;
        this.mobjFlowsToButton.Text = "Flow To...";
        this.mobjFlowsToButton.Click += new System.EventHandler(this.mobjFlowsToButton_Click);
        this.AcceptButton = this.mobjPreviousButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.mobjPreviousButton;
        this.ClientSize = new System.Drawing.Size(472, 227);
        this.Controls.Add(this.mobjFlowsToButton);
        this.Controls.Add(this.mobjDetailsButton);
        this.Controls.Add(this.mobjNextButton);
        this.Controls.Add(this.mobjRandomButton);
        this.Controls.Add(this.mobjPreviousButton);
        this.Controls.Add(this.mobjDescriptionEdit);
        this.Controls.Add(this.mobjDescriptionLabel);
        this.Controls.Add(this.mobjTitleEdit);
        this.Controls.Add(this.mobjTitleLabel);
        this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimumSize = new System.Drawing.Size(480, 200);
        this.Name = "RecordCollectionDialog";
        this.ShowInTaskbar = true;
        this.Text = "Terminal";
        this.ResumeLayout(false);
	}
	#endregion
}
