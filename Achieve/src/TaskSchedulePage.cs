/*
 * Two task form pages that move data between a TaskRecord and their controls: LoadData fills the
 * controls and SaveData writes them back. On the first load only, each page copies its detail
 * rows, resource assignments or contact links, from the current document's database into the
 * cloned connection. It then registers that table and grid with the form and binds a source
 * filtered on the current task ID, so edits stay in the clone. On the schedule page, resource
 * dialogs create or change TaskResource rows in the clone after checking for a duplicate
 * assignment. A flag copies expected effort into effort left after an effort change.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Dalriza.Achieve.PTA;
using Dalriza.Record;
using Infragistics.Win.UltraWinGrid;

#region TaskAnalysisForms

#region TaskSchedulePage class

public partial class TaskSchedulePage : TaskRecordForm.OwnerFormAccessor
{
	#region Constructor, Initialize

	public TaskSchedulePage()
	{
		InitializeComponent();
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad (e);
	}

	/// <summary>
	/// Method to perform one time initialization of any controls which need it before the LoadData method is called
	/// </summary>
	protected override void InitializeControls()
	{
		base.InitializeControls ();

		constraintTypeCombo.Items.Clear();
		ComboLoader.FillEnum(constraintTypeCombo, typeof(TaskConstraintType));
		// Three constraint types are removed after the enum fill, so the combo offers every other
		// value.
		constraintTypeCombo.RemoveMatchingItems(TaskConstraintType.AsLateAsPossible);
		constraintTypeCombo.RemoveMatchingItems(TaskConstraintType.FinishNoEarlier);
		constraintTypeCombo.RemoveMatchingItems(TaskConstraintType.MustEndOn);

		RegisterRecordGrid(assignmentGrid);
	}

	#endregion

	#region Load and Process data

	protected override void LoadData(bool initialLoad)
	{
		base.LoadData (initialLoad);

		// immediate access to in memory job record
		TaskRecord t = TypedInformationForm();
		// The consistency check runs before the values are read, so the controls show the checked
		// values.
		t.PerformConsistencyCheck();

		// so update the display to show the data values
		actualStartDatePicker.SetDate(t.ActualStartDate, t.HasActualStartDate);
		completedDatePicker.SetDate(t.CompletedDate, t.HasCompletedDate);
		expectedEffortBox.Text = t.ExpectedEffortText;
		effortLeftBox.Text = t.EffortLeftText;
		durationBox.Text = t.DurationText;
		effortDrivenCheck.Checked = t.EffortDriven;
		isMilestoneCheck.Checked = t.IsMilestone;
		expectedCostLowBox.Text = t.ExpectedCostLowText;
		expectedCostHighBox.Text = t.ExpectedCostHighText;
		actualCostBox.Text = t.ActualCostText;
		actualEffortBox.Text = t.ActualEffortText;
		constraintTypeCombo.SelectMatchingItem(t.ConstraintType, 0);
		constraintDatePicker.SetDate(t.ConstraintDate, t.HasConstraintDate);

		wbsBox.Text = t.WBS;

		if (initialLoad)
		{
			// Only the first load copies the assignments; later reloads keep the clone and its
			// pending edits.
			ClonedDatabaseConnection().TaskResources.LoadRecords(CurrentDocument().Database.TaskResources, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().TaskResources);
			taskAssignmentSource = new TaskAssignmentSource(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
			taskAssignmentSource.FilterOnTaskId (CurrentRecordId());
			assignmentGrid.SetDataSource (taskAssignmentSource);

		}

		if (t.IsSummary)
		{
			// Summary tasks get their schedule, effort and cost fields locked, and SaveData skips
			// the same fields for them.
			actualEffortBox.ReadOnly = true;
			actualCostBox.ReadOnly = true;
			actualStartDatePicker.ReadOnly = true;
			constraintDatePicker.ReadOnly = true;
			constraintTypeCombo.ReadOnly = true;

			expectedCostHighBox.ReadOnly = true;
			expectedCostLowBox.ReadOnly = true;
			completedDatePicker.ReadOnly = true;
			durationBox.ReadOnly = true;
			expectedEffortBox.ReadOnly = true;
			effortLeftBox.ReadOnly = true;
		}

		// Clears any flag raised while the boxes were filled, so loading alone never copies
		// expected effort into effort left.
		expectedEffortSynced = false;
	}

	/// <summary>
	/// Writes the boxes back into the task (the mirror of LoadData); the assignments are saved with
	/// the form's tables.
	/// </summary>
	protected override void SaveData()
	{
		base.SaveData ();
		TaskRecord t = TypedInformationForm();
		if (!t.IsSummary)
		{
			// An empty date picker yields DataRecord.MinDateTime.
			t.ActualStartDate = actualStartDatePicker.GetDate(DataRecord.MinDateTime);
			t.CompletedDate = completedDatePicker.GetDate(DataRecord.MinDateTime);
			t.ExpectedEffortText = expectedEffortBox.Text;
			t.EffortLeftText = effortLeftBox.Text;
			t.DurationText = durationBox.Text;
			t.ExpectedCostLowText = expectedCostLowBox.Text;
			t.ExpectedCostHighText = expectedCostHighBox.Text;
			t.ActualCostText = actualCostBox.Text;
			t.ActualEffortText = actualEffortBox.Text;
			// The constraint type is left unchanged when nothing is selected.
			if (constraintTypeCombo.HasSelectedItem())
			{
				t.ConstraintType = (TaskConstraintType)constraintTypeCombo.GetSelectedValue();
			}
			t.ConstraintDate = constraintDatePicker.GetDate(DataRecord.MinDateTime);
		}
		// These three are saved for summary tasks too.
		t.EffortDriven = effortDrivenCheck.Checked;
		t.IsMilestone = isMilestoneCheck.Checked;
		t.WBS = wbsBox.Text;
		// Commits pending grid edits as the last step.
		assignmentGrid.UpdateData();
	}

	#endregion


	#region CLeanup

	protected override void Dispose(bool disposing)
	{
		// The assignment dialog components are disposed only on an explicit dispose.
		if (disposing && assignmentDialogComponents != null)
		{
			assignmentDialogComponents.Dispose();
		}
		base.Dispose (disposing);
	}

	private void OnEffortDrivenChanged(object sender, EventArgs e)
	{
		// When checked, the three effort boxes are enabled and duration is read-only; when
		// unchecked, the effort boxes are disabled and duration is editable.
		bool effortDriven = effortDrivenCheck.Checked;
		expectedEffortBox.Enabled = effortDriven;
		effortLeftBox.Enabled = effortDriven;
		actualEffortBox.Enabled = effortDriven;
		durationBox.ReadOnly = effortDriven;
	}

	#endregion

	#region Resource Delegates

	private void OnResourceGridSelected(object sender, RecordGrid.RowOpenEventArgs e)
	{
		// Edits the assignment under the opened row. The dialog starts on its current resource and
		// assignment, limited to the project's resource pool when the task has a project.
		TaskResource t = assignmentGrid.GetRecord (e.Row) as TaskResource;
		if (t != null)
		{
			object rtpid = null;
			if (TypedInformationForm().Project != null)
			{
				rtpid = TypedInformationForm().Project.ResourcePoolId;
			}
			using (ResourceSelectionDialog resourceSelect = new ResourceSelectionDialog())
			{
				resourceSelect.LoadResourceData (MainDatabaseConnection(), t.ResourceId, rtpid);
				resourceSelect.ResourceAssignmentTable (t.Assignment);

				if (resourceSelect.ShowDialog()== DialogResult.OK)
				{
					// A resource already assigned to this task in the cloned connection raises a
					// warning and leaves the row unchanged.
					if (TaskResource.AssignmentExists (ClonedDatabaseConnection(), TypedInformationForm().TaskId, resourceSelect.SelectedResourceId()))
					{
						AppInfo.ShowMessage(StringDecoder.Decode("ᒽᓑᓊᓝᒉᓊᓜᓜᓒᓐᓗᓖᓎᓗᓝᒉᓊᓕᓛᓎᓊᓍᓢᒉᓎᓡᓒᓜᓝᓜᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓝᓊᓜᓔ"), 
							StringDecoder.Decode("ᒪᓜᓜᓒᓐᓗᓖᓎᓗᓝᒉᒮᓛᓛᓘᓛ"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						t.TaskId = TypedInformationForm().TaskId;
						t.ResourceId = resourceSelect.SelectedResourceId();
						t.Assignment = resourceSelect.ResourceAssignmentTable();
					}
				}
			}
		}
	}

	private void OnResourceGridAdd(object sender, EventArgs e)
	{
		// Same flow for a new row: there is no starting resource, -1 is passed as the assignment
		// value, and an invalid selected ID adds nothing.
		object rtpid = null;
		if (TypedInformationForm().Project != null)
		{
			rtpid = TypedInformationForm().Project.ResourcePoolId;
		}
		using (ResourceSelectionDialog resourceSelect = new ResourceSelectionDialog())
		{
			resourceSelect.LoadResourceData (MainDatabaseConnection(), null, rtpid);

			resourceSelect.ResourceAssignmentTable (-1);
			if (resourceSelect.ShowDialog()== DialogResult.OK &&
				DataRecord.IsValidId(resourceSelect.SelectedResourceId()))
			{
				if (TaskResource.AssignmentExists (ClonedDatabaseConnection(), TypedInformationForm().TaskId, resourceSelect.SelectedResourceId()))
				{
					AppInfo.ShowMessage(StringDecoder.Decode("ᒽᓑᓊᓝᒉᓊᓜᓜᓒᓐᓗᓖᓎᓗᓝᒉᓊᓕᓛᓎᓊᓍᓢᒉᓎᓡᓒᓜᓝᓜᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓝᓊᓜᓔ"), StringDecoder.Decode("ᒪᓜᓜᓒᓐᓗᓖᓎᓗᓝᒉᒮᓛᓛᓘᓛ"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// The new TaskResource is made in the cloned connection, where the grid's rows
					// live.
					TaskResource t = new TaskResource (ClonedDatabaseConnection());
					t.TaskId = TypedInformationForm().TaskId;
					t.ResourceId = resourceSelect.SelectedResourceId(); 
					t.Assignment = resourceSelect.ResourceAssignmentTable();
				}
			}
		}
	}

	private void OnEstimateEffortChanged(object sender, EventArgs e)
	{
		// Copies expected effort into effort left once per effort change, and not while the form
		// is updating data.
		if (expectedEffortSynced && !IsDataUpdating)
		{
			effortLeftBox.Text = expectedEffortBox.Text;
			expectedEffortSynced = false;
		}
	}

	#endregion

	#region Delegates

	private void OnEffortChanged(object sender, EventArgs e)
	{
		// Arms the copy done in OnEstimateEffortChanged.
		expectedEffortSynced = true;
	}

	#endregion

	private void OnFinishChanged(object sender, EventArgs e)
	{
	}
}
#endregion

#region ContactsPage

public partial class ContactsPage : TaskRecordForm.OwnerFormAccessor
{
	#region Constructor.  Initialize form and database stuff

	public ContactsPage()
	{
		InitializeComponent();
	}

	protected override void InitializeControls()
	{
		base.InitializeControls ();

		// Registers the contacts grid with the form.
		RegisterRecordGrid(contactsGrid);
	}

	/// <summary>
	/// As the schedule page's assignments: the task's contact links are copied into the cloned
	/// connection on the first load and edited there; the form's save brings them back.
	/// </summary>
	protected override void LoadData(bool initialLoad)
	{
		base.LoadData (initialLoad);
		if (initialLoad)
		{
			ClonedDatabaseConnection().TaskContacts.LoadRecords(CurrentDocument().Database.TaskContacts, DetailRecordSelectCriteria());
			RegisterRecordTable(ClonedDatabaseConnection().TaskContacts);
			contactsSource = new TaskContactCollection(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
			contactsSource.FilterOnTaskId (CurrentRecordId());
			contactsGrid.SetDataSource (contactsSource);
		}
	}

	#endregion

	#region Process data

	protected override void SaveData()
	{
		// Pushes grid edits into the source, then checks each link while looping over a copy of
		// the source.
		base.SaveData ();
		contactsGrid.UpdateData();
		System.Collections.ArrayList records = new System.Collections.ArrayList(contactsSource);
		foreach (TaskContactRecord link in records)
		{
			link.PerformConsistencyCheck();
		}
	}

	protected override bool ValidateData()
	{
		return base.ValidateData ();
	}

	#endregion

	#region CLeanup

	protected override void Dispose(bool disposing)
	{
		// The contacts components are disposed only on an explicit dispose.
		if (disposing)
		{
			if (contactsComponents != null)
			{
				contactsComponents.Dispose();
			}
		}
		base.Dispose (disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Builds one grid anchored on all four sides, so it resizes with the page, with sorting and
	/// record numbers turned on.
	/// </summary>
	private void InitializeComponent()
	{
		this.contactsGrid = new RecordGrid();
		((System.ComponentModel.ISupportInitialize)(this.contactsGrid)).BeginInit();
		this.SuspendLayout();
		// 
		// contactsGrid
		// 
		this.contactsGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left 
            | System.Windows.Forms.AnchorStyles.Right;
		this.contactsGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
		this.contactsGrid.SetHintText(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᓜᒉᒑᓙᓛᓎᓜᓜᒉᒥᒲᓗᓜᓎᓛᓝᒧᒉᓔᓎᓢᒉᓝᓘᒉᓊᓍᓍᒉᓗᓎᓠᒉᓌᓘᓗᓝᓊᓌᓝᒒ"));
		this.contactsGrid.Location = new System.Drawing.Point(8, 8);
		this.contactsGrid.Name = StringDecoder.Decode("ᓖᒬᓘᓗᓝᓊᓌᓝᓜᒰᓛᓒᓍ");
		this.contactsGrid.SetCaption(StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᓜ"));
		this.contactsGrid.SetAllowSort(true);
		this.contactsGrid.SetShowRecordNumbers(true);
		this.contactsGrid.Size = new System.Drawing.Size(552, 256);
		StatusBarHelper.SetStatusBarText(this.contactsGrid, StringDecoder.Decode("ᒵᓒᓜᓝᒉᓘᓏᒉᓝᓊᓜᓔᒉᓌᓘᓗᓝᓊᓌᓝᓜᒉᓊᓗᓍᒉᓝᓑᓎᓒᓛᒉᓊᓜᓜᓘᓌᓒᓊᓝᓒᓘᓗᒉᓝᓘᒉᓝᓑᓎᒉᓝᓊᓜᓔ"));
		this.contactsGrid.TabIndex = 0;
		this.contactsGrid.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓊᓌᓝᓜ");
		// 
		// ContactsPage
		// 
		this.Controls.Add(this.contactsGrid);
		this.Name = StringDecoder.Decode("ᒽᒲᒬᓘᓗᓝᓊᓌᓝᓜᒹᓊᓐᓎ");
		this.Size = new System.Drawing.Size(568, 272);
		StatusBarHelper.SetStatusBarText(this, "");
		((System.ComponentModel.ISupportInitialize)(this.contactsGrid)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
	#endregion
}
#endregion


#endregion
