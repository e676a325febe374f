/*
 * Dialog that steps through due projects and tasks one at a time so each can be reviewed and
 * edited. Open gathers candidates from the previous, parent, next and actual-parent projects into
 * mItems and shows the item at mCurrentIndex; ShowNext advances that index and closes the form
 * once it passes the end. Radio-button handlers switch which detail groups are visible and whether
 * the launch editor is in continuity mode. Closing refreshes all document views.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win;

using Dalriza.Record;

public partial class NextItemsForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label mTerms;
	private System.Windows.Forms.TextBox mName;
	private System.Windows.Forms.GroupBox mProjectOrTask;
	private System.Windows.Forms.RadioButton mProjectRB;
	private System.Windows.Forms.Label label11;
	private System.Windows.Forms.TextBox mLaunchModel;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox mPriority;
	private System.Windows.Forms.Label label4;
    private DatePicker mDeadline;
    private System.Windows.Forms.Label label5;
	private System.Windows.Forms.TextBox mExpectedEffort;
	private UltraButton mSaveBT;
	private UltraCheckEditor mInheritsCompletionRules;
	private System.Windows.Forms.TextBox mInheritedRuleInstance;
    private ProjectEditor mLaunchInstance;
    private UltraCheckEditor mPlaceAtTopOfContainer;
	private System.Windows.Forms.GroupBox mRemainingFormSegmentInformation;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.Label label9;
	private RichNotesEditor mUltraRichNotes;
	private System.Windows.Forms.Label label10;
	private RichNotesEditor mRichNotes;
	private UltraButton mProgressiveSaveBT;
	private UltraButton mCloseBT;
	private System.Windows.Forms.RadioButton mTaskRB;
	private System.Windows.Forms.RadioButton mContinuityRB;
	private GroupBox mNextLineItemInformation;
	private Label label6;
	private TextBox mNextLineItem;
	private TextBox mTaskName;
    private RadioButton mProjectContinuanceOfParentRB;
    private TextBox mParentPath;
    private Label label12;
    private FileItemRecordWithDefaults mKeywords;
    private UltraCheckEditor mTopOfContainer;
    private RadioButton mProjectAtTopCheckEditor;
    private RadioButton mProjectAtBottomCheckEditor;
    private Label label7;
    private System.ComponentModel.Container components;
	private DocumentModel mDocument;
    /// <summary>
    /// Index into mItems of the item on display; ShowNext increments it before comparing it with
    /// the count.
    /// </summary>
    private int mCurrentIndex;
    /// <summary>
    /// Gap ArrangeLayout keeps between the group boxes and the buttons; mBTHeight is the distance
    /// above the form bottom at which the buttons are placed.
    /// </summary>
    private int mBelowGap;
    private int mBTHeight;
    private ArrayList mItems;
    private Guid mTaskParentId;

    public void Open(DocumentModel pDocument)
    {
        mDocument = pDocument;

        ProjectEntity _parentProject = pDocument.GetReferenceTo_ParentProject(false);
        ProjectEntity _nextProject = pDocument.GetReferenceTo_NextProject(false);
        ProjectEntity _actualParent = pDocument.GetReferenceTo_ActualParent(false);
        ProjectEntity _previousProject = pDocument.GetReferenceTo_PreviousProject(false);

        // The previous project is passed as the one scanned last and the other three as
        // exclusions, so their due children are listed first and they are not listed again as
        // children of the previous project.
        AddExcludedProjects(_previousProject, _parentProject, _nextProject, _actualParent);

        mLaunchInstance.OnDataInit(mDocument);
        mLaunchInstance.OnDataLoaded((ProjectCollection)null, true);
        mLaunchInstance.PerformAction();
        mLaunchInstance.SetInherited(false);
        pDocument.AttachKeywordEditor(mKeywords);

        DisplayCurrentItem();
        mProjectRB.Focus();
    }

    /// <summary>
    /// Returns pModel's due child projects followed by its due tasks. A project qualifies when its
    /// id is not in pExclusions (a null table excludes none), DetailRecordSelectCriteria is false
    /// and TargetStartDate is at or before DateTime.Today, which is midnight at the start of today.
    /// So on the 10th, a start of the 10th at 00:00 qualifies but the 10th at 09:00 does not until
    /// the 11th. Tasks use DeferredDate the same way, must allow parallel treatment and not be
    /// done, and are never filtered by exclusions.
    /// </summary>
    public static ArrayList CollectDueItems(ProjectEntity pModel, Hashtable pExclusions)
    {
        ArrayList _alexecutable = new ArrayList();

        DateTime _today = DateTime.Today;
        foreach (ProjectEntity _project in ((ContactBeliefCollection)pModel.ChildProjects).GetItems())
        {
            if 
            (
                (pExclusions == null || !(pExclusions.ContainsKey(_project.ProjectId)))
                && (!_project.DetailRecordSelectCriteria) 
                && (_project.TargetStartDate <= _today)
            ) 
                _alexecutable.Add(_project);
        }

        foreach (TaskRecord _task in ((ContactBeliefCollection)pModel.Tasks).GetItems())
        {
            if (_task.AllowsParallelTreatment && !_task.Done && _task.DeferredDate <= _today)
                _alexecutable.Add(_task);
        }

        return _alexecutable;
    }

	protected override void OnResize(EventArgs e)
	{
		base.OnResize (e);
		ArrangeLayout();
	}

	/// <summary>
	/// Does nothing while minimized. Buttons that have dropped below the form bottom move up to
	/// Bottom minus mBTHeight. If either group box reaches past the button top, both boxes are
	/// shortened to end mBelowGap above it.
	/// </summary>
	protected void ArrangeLayout()
	{
        if (WindowState != FormWindowState.Minimized)
        {
            if (mProgressiveSaveBT.Top > this.Bottom || mCloseBT.Top > this.Bottom)
            {
                mProgressiveSaveBT.Top = this.Bottom - mBTHeight;
                mCloseBT.Top = this.Bottom - mBTHeight;
            }

            if (mRemainingFormSegmentInformation.Bottom > mProgressiveSaveBT.Top || mNextLineItemInformation.Bottom > mProgressiveSaveBT.Top)
            {
                // For example, with the buttons at 400, mBelowGap 8 and a box whose top is 120,
                // the height becomes 400 - 8 - 120 = 272.
                mRemainingFormSegmentInformation.Height = (mProgressiveSaveBT.Top - mBelowGap) - mRemainingFormSegmentInformation.Top; 
                mNextLineItemInformation.Height = (mProgressiveSaveBT.Top - mBelowGap) - mNextLineItemInformation.Top; 
            }
        }
	}

    /// <summary>
    /// Fills the edit fields from a project; a null or invalid project is skipped by moving
    /// straight on to the next item. The caption is a decoded format string given the name, child
    /// project count and task count.
    /// </summary>
    protected void LoadProject(ProjectEntity pModel)
    {
        if (pModel == null || !pModel.IsValid)
        {
            ShowNext();
            return;
        }

        mName.Text = string.Format(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒣᒉᓤᒙᓦᒉᒖᒉᓠᓒᓝᓑᒉᓤᒚᓦᒉᓜᓞᓋᒖᓙᓛᓘᓓᓎᓌᓝᒑᓜᒒᒉᓊᓗᓍᒉᓤᒛᓦᒉᓝᓊᓜᓔᒑᓜᒒ"), pModel.Name, pModel.ChildProjects.Count, pModel.TaskCount);
        mLaunchModel.Text = pModel.Name;
        mPriority.Text = pModel.PriorityText;
        mDeadline.SetDate(pModel.Deadline, pModel.HasDeadline);
        mExpectedEffort.Text = pModel.ExpectedEffortText;

        mKeywords.Text = pModel.Keywords;
        mUltraRichNotes.SetRtfText(pModel.Notes);
        mRichNotes.SetRtfText(pModel.Notes);
        mTaskName.Text = pModel.Name;
        // Projects always start with place-at-top off, unlike LoadTask, which follows the check
        // box; the launch editor is then anchored at the project's own parent.
        mLaunchInstance.SetPlaceAtTop(false);
        mLaunchInstance.Format(); 

        mLaunchInstance.Replace(pModel.ParentProjectId);

        mContinuityRB.Focus();
    }

    /// <summary>
    /// Task counterpart of LoadProject: the caption gets the name and child task count,
    /// place-at-top follows the check box, and the editor is anchored at mTaskParentId.
    /// </summary>
    protected void LoadTask(TaskRecord pModel)
    {
        if (pModel == null || !pModel.IsValid)
        {
            ShowNext();
            return;
        }

        mName.Text = string.Format(StringDecoder.Decode("ᒽᓊᓜᓔᒣᒉᓤᒙᓦᒉᒖᒉᓠᓒᓝᓑᒉᓤᒚᓦᒉᓜᓞᓋᒖᓝᓊᓜᓔᒑᓜᒒ"), pModel.Name, pModel.ChildTasks.Count);
        mLaunchModel.Text = pModel.Name;
        mPriority.Text = pModel.PriorityText;
        mDeadline.SetDate(pModel.Deadline, pModel.HasDeadline);
        mExpectedEffort.Text = pModel.ExpectedEffortText;

        mKeywords.Text = pModel.Keywords;
        mUltraRichNotes.SetRtfText(pModel.Notes);
        mRichNotes.SetRtfText(pModel.Notes);
        mTaskName.Text = pModel.Name;
        mLaunchInstance.SetPlaceAtTop(mPlaceAtTopOfContainer.Checked);
        mLaunchInstance.Format(); 

        mLaunchInstance.Replace(mTaskParentId);

        mProjectRB.Focus();
    }

	/// <summary>
	/// Adds each non-null excluded project's due items unfiltered and records its id, then adds
	/// pProject's due items without the recorded projects. If the parent is also a child of
	/// pProject, its due children still appear but it does not appear as pProject's child.
	/// </summary>
	protected void AddExcludedProjects(ProjectEntity pProject, ProjectEntity pExcludedA, ProjectEntity pExcludedB, ProjectEntity pExcludedC)
	{
	    System.Collections.Hashtable _exclusions = new Hashtable();

		if (pExcludedA != null)
		{
			AddProjectItems
            (
                pExcludedA, 
                null
            );

			_exclusions[pExcludedA.ProjectId] = true;
		}

		if (pExcludedB != null)
		{
			AddProjectItems
            (
                pExcludedB,
                null
            );

			_exclusions[pExcludedB.ProjectId] = true;
		}

		if (pExcludedC != null)
		{
			AddProjectItems
            (
                pExcludedC,
                null
            );

			_exclusions[pExcludedC.ProjectId] = true;
		}
		
		if (pProject != null)
			AddProjectItems(pProject, _exclusions);
	}

    protected void AddProjectItems(ProjectEntity pModel, System.Collections.Hashtable pExclusions)
    {
        mItems.AddRange(CollectDueItems(pModel, pExclusions));
    }

    /// <summary>
    /// Once the incremented index reaches mItems.Count the form finishes and closes, so an empty
    /// list closes on the first call.
    /// </summary>
    protected void ShowNext()
    {
        mCurrentIndex++;
        if (mCurrentIndex < mItems.Count)
        {
            DisplayCurrentItem();
            return;
        }

        FinishAndClose();
    }

    /// <summary>
    /// DialogKeyHelper sees the key first; the base form handles only keys the helper reports as
    /// unhandled.
    /// </summary>
    protected override bool ProcessDialogKey(Keys pKey)
    {
        bool _proc = DialogKeyHelper.ProcessDialogKey(this, pKey);
        if (_proc)
            return _proc;

        return base.ProcessDialogKey(pKey);
    }

    protected void FinishAndClose()
    {
        mDocument.UpdateAllViews();
        Close();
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
    /// Project mode re-enables what continuity mode turned off, and the rule instance box follows
    /// the current state of the inherits check.
    /// </summary>
    private void onProjectRB_CheckedChanged(object pSender, EventArgs pArgs)
    {
        if (mProjectRB.Checked)
		{
			mRemainingFormSegmentInformation.Visible = false;
			mNextLineItemInformation.Visible = true;
			mInheritsCompletionRules.Enabled = true; 
			mInheritedRuleInstance.Enabled = mInheritsCompletionRules.Checked;
            mParentPath.Visible = false;
            label12.Visible = false;
            mPlaceAtTopOfContainer.Enabled = true;
            mLaunchInstance.SetContinuityMode(false);
            mLaunchInstance.SetPlaceAtTop(mPlaceAtTopOfContainer.Checked);
        }
    }

	private void onProjectAtTop_CheckedChanged(object pSender, EventArgs pArgs)
	{
		if (mProjectAtTopCheckEditor.Checked)
		{
			mRemainingFormSegmentInformation.Visible = false;
			mNextLineItemInformation.Visible = false;
		}
	}

	/// <summary>
	/// Continuity mode turns place-at-top off in the editor before disabling the check box, so an
	/// earlier checked state does not carry over; the parent path becomes visible.
	/// </summary>
	private void onContinuityRB_CheckedChanged(object pSender, EventArgs pArgs)
	{
		if (mContinuityRB.Checked)
		{
			mRemainingFormSegmentInformation.Visible = false;
			mNextLineItemInformation.Visible = true;
			mInheritsCompletionRules.Enabled = false; 
			mInheritedRuleInstance.Enabled = false;
            mParentPath.Visible = true;
            label12.Visible = true;
            mLaunchInstance.SetContinuityMode(true);
            mLaunchInstance.SetPlaceAtTop(false);
            mPlaceAtTopOfContainer.Enabled = false;
		}
	}

	private void onProjectAtBottom_CheckedChanged(object pSender, EventArgs pArgs)
	{
		if (mProjectAtBottomCheckEditor.Checked)
		{
			mRemainingFormSegmentInformation.Visible = false;
			mNextLineItemInformation.Visible = false;
		}
	}

	/// <summary>
	/// Task mode shows the remaining-segment group and selects continuance-of-parent as the
	/// starting option.
	/// </summary>
	private void onTaskRB_CheckedChanged(object pSender, EventArgs pArgs)
	{
		if (mTaskRB.Checked)
		{
			mNextLineItemInformation.Visible = false;
			mRemainingFormSegmentInformation.Visible = true;
			mProjectContinuanceOfParentRB.Checked = true;
		}
	}

	/// <summary>
	/// Saves the item on display without advancing, so editing can continue; an empty list finishes
	/// and closes instead. A record that is neither a task nor a project is not saved, but views
	/// are still refreshed.
	/// </summary>
	private void onProgressiveSaveClick(object pSender, EventArgs pArgs)
	{
        int _count = mItems.Count;
        if (_count == 0)
        {
            FinishAndClose();
            return;
        }

        if (mCurrentIndex < _count)
        {
            Record2 _record = mItems[mCurrentIndex] as Record2;
            if (_record is TaskRecord)
                ApplyEdits((TaskRecord)_record, true);
            else if (_record is ProjectEntity)
                ApplyEdits((ProjectEntity)_record, true);

            mDocument.UpdateAllViews();
        }
	}

	/// <summary>
	/// Both the instance box and the next line item field follow the check box, while onProjectRB
	/// enables only the instance box.
	/// </summary>
	private void onInheritsCompletionRules_Click(object pSender, EventArgs pArgs)
	{
		mInheritedRuleInstance.Enabled = mInheritsCompletionRules.Checked;
		mNextLineItem.Enabled = mInheritsCompletionRules.Checked;
	}

    private void OnOpenInheritedKeywordsClick(object sender, System.EventArgs e)
    {
        mKeywords.Text = mDocument.ExpandKeywords(mKeywords.Text);
    }

	/// <summary>
	/// Only project mode passes the check box to the editor; in continuity mode place-at-top stays
	/// off.
	/// </summary>
	private void onPlaceAtTopOfContainer_Click(object pSender, EventArgs pArgs)
	{
		if (mProjectRB.Checked)
			mLaunchInstance.SetPlaceAtTop(mPlaceAtTopOfContainer.Checked);
	}

	private void onCloseClick(object pSender, EventArgs pArgs)
	{
		FinishAndClose();
	}

    private void OnPriorityTabSet(object sender, System.EventArgs e)
    {
        mPriority.SelectAll();
    }

    private void OnExpectedEffortTabSet(object sender, System.EventArgs e)
    {
        mExpectedEffort.SelectAll();
    }
}
