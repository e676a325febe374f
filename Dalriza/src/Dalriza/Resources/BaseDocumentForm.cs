using Dalriza.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;

/// <summary>
/// An enhanced form.
/// </summary>
public partial class BaseDocumentForm : Form, ICommandRouter, IChordNotifier, ICommandContext
{
	/// <summary>
	/// An undoable action that brings its control back into view before undo and redo.
	/// </summary>
	public class ControlScopedAction : ActionWrapper
	{
		private readonly BaseDocumentForm form;
		private Control tabControl;

		public ControlScopedAction(BaseDocumentForm form, IUndoableAction action, Control tabControl) : base(action)
		{
			if (form == null)
			{
				throw new ArgumentException(StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᓏᓘᓛᓖ"));
			}
			this.form = form;
			this.tabControl = tabControl;
		}

		/// <summary>
		/// Undo.
		/// </summary>
		public override bool Undo()
		{
			if (this.CanUndo())
			{
				// The tab is only switched while the form exists; undo still runs after the form
				// is disposed.
				if (!this.form.IsDisposed)
				{
					this.form.SetActiveTab(this.tabControl);
				}
				return base.Undo();
			}
			return false;
		}

		/// <summary>
		/// Redo.
		/// </summary>
		public override bool Redo()
		{
			if (this.CanRedo())
			{
				if (!this.form.IsDisposed)
				{
					this.form.SetActiveTab(this.tabControl);
				}
				return base.Redo();
			}
			return false;
		}
	}

	protected virtual void AddStandardMenuToolImages(UltraToolbarsManager tools)
	{
		if (tools != null && this.GetMenuImages() != null)
		{
			foreach (string key in this.intValues.Keys)
			{
				int num = (int)this.intValues[key];
				// Image indexes past the end of the image list are skipped rather than throwing.
				if (num < this.GetMenuImages().Images.Count)
				{
					ShortcutRouter.SetToolImage(tools, key, this.GetMenuImages().Images[num]);
				}
			}
		}
	}

	protected virtual string GetMenuToolKey(StandardCommands command)
	{
		return EnumDescription.GetName(command);
	}

	protected virtual void OnUndoRedoPerformed()
	{
		foreach (IDataForm dataForm in this.GetDataUpdateTargets())
		{
			dataForm.UndoRedoPerformed();
		}
	}

	private static bool commandsRegistered = false;

	protected virtual bool ShowHelp()
	{
		ModelApplication.GetInstance().ShowHelpTableOfContents();
		return true;
	}

	/// <summary>
	/// Failures are reported per target and the loop goes on, so one failing view does not stop the
	/// others from being told.
	/// </summary>
	public virtual void BeginDataUpdate()
	{
		foreach (IDataForm dataForm in dataUpdateTargets)
		{
			try
			{
				dataForm.BeginDataUpdate();
			}
			catch (Exception exception)
			{
				ModelApplication.GetInstance().ReportException(exception, true);
			}
		}

		foreach (RecordGrid recordGrid in activeRecords)
		{
			try
			{
				recordGrid.OnBeginDataUpdate(false);
			}
			catch (Exception exception2)
			{
				ModelApplication.GetInstance().ReportException(exception2, true);
			}
		}
	}

	/// <summary>
	/// Grids are ended before data forms, the reverse of the begin order; unlike the begin path, an
	/// exception here stops the remaining notifications.
	/// </summary>
	public virtual void EndDataUpdate()
	{
		foreach (RecordGrid recordGrid in activeRecords)
		{
			recordGrid.OnEndDataUpdate(false);
		}
		foreach (IDataForm dataForm in dataUpdateTargets)
		{
			dataForm.EndDataUpdate();
		}
	}

	/// <summary>
	/// Gets whether the control lies within a toolbar dock area or a floating toolbar.
	/// </summary>
	protected bool IsInsideToolbarArea(Control control)
	{
		if (control == null)
		{
			return false;
		}
		// Walks up the parent chain, so a control nested at any depth inside a toolbar counts.
		for (Control parent = control; parent != null; parent = parent.Parent)
		{
			if (parent is UltraToolbarsDockArea || parent is FloatingToolbarWindow)
			{
				return true;
			}
		}
		return false;
	}

	protected virtual void PerformActiveRecordDelete(RecordGrid recordGrid)
	{
		ArrayList arrayList = recordGrid.GetSelectedRecords(true);
		// Only multi-record deletes ask for confirmation; a single record is deleted at once, and
		// an empty selection records an empty group.
		if (arrayList.Count > 1)
		{
			string messageKey = StringDecryptor.Decrypt("ᒮᒼᓀᓈᒬᓘᓗᓏᓒᓛᓖᒶᓞᓕᓝᓒᒻᓘᓠᒭᓎᓕᓎᓝᓎ");
			string messageText = StringDecryptor.Decrypt("ᒪᓛᓎᒉᓢᓘᓞᒉᓜᓞᓛᓎᒉᓢᓘᓞᒉᓠᓊᓗᓝᒉᓝᓘᒉᓍᓎᓕᓎᓝᓎᒉᓤᒙᓦᒉᓛᓘᓠᓜᒨ");
			object[] args = new object[1];
			args[0] = arrayList.Count;
			string caption = MessageFormatter.Format(StringDecryptor.Decrypt("ᒮᒼᓀᓈᒬᓘᓗᓏᓒᓛᓖᒶᓞᓕᓝᓒᒻᓘᓠᒭᓎᓕᓎᓝᓎᒽᓒᓝᓕᓎ"), StringDecryptor.Decrypt("ᒬᓘᓗᓏᓒᓛᓖᒉᒭᓎᓕᓎᓝᓎ"));
			if (AppInfo.ShowMessage(MessageFormatter.Format(messageKey, messageText, args), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
			{
				return;
			}
		}
		// Expansion is captured before deleting and restored after the refresh, so the user's open
		// rows survive the rebuild.
		ExpansionSnapshot snapshot = recordGrid.CaptureExpansionSnapshot();
		recordGrid.BeginUpdate();
		try
		{
			// All deletions go into one group, so a single undo brings back every selected record.
			NotifyingActionGroup actionGroup = new NotifyingActionGroup(StringDecryptor.Decrypt("ᒭᓎᓕᓎᓝᓎ"));
			foreach (DataRecord record in arrayList)
			{
				IUndoableAction action = record.CreateDeleteAction(true);

				actionGroup.AddAction(action);
			}
			undoManager.RecordAction(actionGroup);
			recordGrid.RefreshDisplay(false);
			recordGrid.RestoreExpansionSnapshot(snapshot, true);
		}
		finally
		{
			// EndUpdate runs even if a delete action throws, so the grid is never left suspended.
			recordGrid.EndUpdate();
		}
	}

	/// <summary>
	/// Gets whether or not this object has a real need for being prompted to save.
	/// </summary>
	public virtual bool IsDirty
	{
		get
		{
			return this.dirty;
		}
	}

	public bool IsUnmodifiedLocked()
	{
		return this.isChangeTracking;
	}

	public void SetUnmodifiedLocked(bool value)
	{
		this.isChangeTracking = value;
	}

	/// <summary>
	/// Return the current caption with 'save' asterisk suffix removed.
	/// </summary>
	public virtual string CurrentCaption
	{
		get
		{
			string text = this.Text;
			// Only a single trailing character is removed; a caption without it is returned
			// unchanged.
			if (text.EndsWith(StringDecryptor.Decrypt("ᒓ")))
			{
				return text.Substring(0, text.Length - 1);
			}
			return this.Text;
		}
	}

	public Control GetActiveControl()
	{
		Control control = this.ActiveControl;
		// Descends through data forms, tab pages and tab strips to the innermost focused control;
		// a tab strip with no selected page ends the walk with null.
		while (control != null)
		{
			if (control is IDataForm)
			{
				control = ((ContainerControl)control).ActiveControl;
				continue;
			}
			if (control is ActiproSoftware.UIStudio.TabStrip.TabStripPage)
			{
				control = ((ActiproSoftware.UIStudio.TabStrip.TabStripPage)control).ActiveControl;
				continue;
			}
			if (!(control is ActiproSoftware.UIStudio.TabStrip.TabStrip))
			{
				return control;
			}
			control = ((ActiproSoftware.UIStudio.TabStrip.TabStrip)control).SelectedPage;
		}
		return null;
	}

	public bool IsDataUpdating()
	{
		return this.dataUpdating;
	}

	public void SetDataUpdating(bool value)
	{
		this.dataUpdating = value;
	}

	public bool IsDataUpdated()
	{
		return this.dataUpdated;
	}

	public void SetDataUpdated(bool value)
	{
		this.dataUpdated = value;
	}

	/// <summary>
	/// Gets the bounds saver.
	/// </summary>
	protected virtual FormBoundsTracker BoundsSaver
	{
		get
		{
			return this.boundsSaver;
		}
	}

	/// <summary>
	/// Determines whether or not this object should support returning to an
	/// 'unmodified state' when undo/redo reaches back to the beginning.
	/// </summary>
	protected virtual bool SupportsUnmodifiedState
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// Gets the ultra tool manager for this form.
	/// </summary>
	protected virtual UltraToolbarsManager ToolbarsManager
	{
		get
		{
			return null;
		}
	}

	/// <summary>
	/// Gets the ultra status bar for this form.
	/// </summary>
	protected virtual UltraStatusBar StatusBar
	{
		get
		{
			return null;
		}
	}

	/// <summary>
	/// Gets the tab strip for this form.
	/// </summary>
	protected virtual ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
	{
		get
		{
			return null;
		}
	}

	protected virtual StatusBarController StatusTextManager
	{
		get
		{
			return this.statusBarController;
		}
	}

	protected virtual bool FormInformationChanged
	{
		get
		{
			return this.informationChangePending;
		}
		set
		{
			this.informationChangePending = value;
			// The change is handled at once only when this form is active; otherwise the flag
			// stays set for later.
			if (value && Form.ActiveForm == this)
			{
				this.HandleFormInformationChanged();
				this.informationChangePending = false;
			}
		}
	}

	protected ArrayList GetDataUpdateTargets()
	{
		return this.dataUpdateTargets;
	}

	protected virtual bool PropagateValuesOnTopLevelDrop
	{
		get
		{
			return this.isUndoEnabled;
		}
		set
		{
			this.isUndoEnabled = value;
		}
	}

	protected virtual IDataForm ActiveFormPage
	{
		get
		{
			// A data form on the selected tab page takes precedence over the active control.
			if (this.TabStrip != null && this.TabStrip.SelectedIndex >= 0)
			{
				foreach (Control control in this.TabStrip.SelectedPage.Controls)
				{
					if (control is IDataForm)
					{
						return (IDataForm)control;
					}
				}
			}
			return this.ActiveControl as IDataForm;
		}
	}

	protected bool IsUndoEnabled()
	{
		return this.hintsEnabled;
	}

	protected void SetUndoEnabled(bool value)
	{
		this.hintsEnabled = value;
	}

	protected ImageList GetMenuImages()
	{
		return this.imageList;
	}

	protected void SetMenuImages(ImageList value)
	{
		this.imageList = value;
	}

	private void OnUndoControlActivated(object sender, EventArgs e)
	{
		this.SetCurrentUndoControl((Control)sender);
	}

	private void OnUndoControlDeactivated(object sender, EventArgs e)
	{
		this.SetCurrentUndoControl(null);
	}

	private void OnActiveRecordDeleteRequested(object sender, EventArgs e)
	{
		RecordGrid recordGrid = sender as RecordGrid;
		if (recordGrid != null)
		{
			this.PerformActiveRecordDelete(recordGrid);
		}
	}

	private static AttributeCommandRouter eventBinder = new AttributeCommandRouter(typeof(BaseDocumentForm), null, null);

	/// <summary>
	/// Gives access to the protected state of a form.
	/// </summary>
	public class FormAccessor
	{
		public static bool GetSupportsUnmodifiedState(BaseDocumentForm form)
		{
			return form.SupportsUnmodifiedState;
		}

		public static UltraToolbarsManager GetToolbarsManager(BaseDocumentForm form)
		{
			return form.ToolbarsManager;
		}

		public static UltraStatusBar GetStatusBar(BaseDocumentForm form)
		{
			return form.StatusBar;
		}

		public static ActiproSoftware.UIStudio.TabStrip.TabStrip GetTabStrip(BaseDocumentForm form)
		{
			return form.TabStrip;
		}

		public static StatusBarController GetStatusTextManager(BaseDocumentForm form)
		{
			return form.StatusTextManager;
		}

		public static bool GetFormInformationChanged(BaseDocumentForm form)
		{
			return form.FormInformationChanged;
		}

		public static void SetFormInformationChanged(BaseDocumentForm form, bool value)
		{
			form.FormInformationChanged = value;
		}

		public static bool IsDataUpdating(BaseDocumentForm form)
		{
			return form.IsDataUpdating();
		}

		public static void SetDataUpdating(BaseDocumentForm form, bool value)
		{
			form.SetDataUpdating(value);
		}

		public static bool IsDataUpdated(BaseDocumentForm form)
		{
			return form.IsDataUpdated();
		}

		public static void SetDataUpdated(BaseDocumentForm form, bool value)
		{
			form.SetDataUpdated(value);
		}

		public FormAccessor()
		{
		}
	}
}

/// <summary>
/// A modal 'get date' dialog.
/// </summary>
public class DatePromptDialog : Form
{
	private Label dateLabel;
	private Button okButton;
	private Button cancelButton;
	private DateTimePicker datePicker;
	private Container components;

	public DatePromptDialog()
	{
		this.InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	public DateTime SelectedDate()
	{
		// Time of day is dropped both when reading and when setting, so callers only ever see
		// midnight values.
		return this.datePicker.Value.Date;
	}

	public void SetSelectedDate(DateTime value)
	{
		this.datePicker.Value = value.Date;
	}

	private void InitializeComponent()
	{
		dateLabel = new Label();
		datePicker = new DateTimePicker();
		okButton = new Button();
		cancelButton = new Button();
		SuspendLayout();
		this.dateLabel.Location = new System.Drawing.Point(8, 8);
		this.dateLabel.Name = StringDecryptor.Decrypt("ᓕᓊᓋᓎᓕᒚ");
		this.dateLabel.Size = new System.Drawing.Size(48, 23);
		this.dateLabel.TabIndex = 0;
		this.dateLabel.Text = StringDecryptor.Decrypt("ᒏᒭᓊᓝᓎᒣ");
		this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.datePicker.CustomFormat = StringDecryptor.Decrypt("ᓍᓍᓍᒉᒶᒶᒘᓍᓍᒘᓢᓢᓢᓢ");
		this.datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		this.datePicker.Location = new System.Drawing.Point(48, 8);
		this.datePicker.Name = StringDecryptor.Decrypt("ᓖᒭᓊᓝᓎᒹᓒᓌᓔᓎᓛ");
		this.datePicker.Size = new System.Drawing.Size(136, 20);
		this.datePicker.TabIndex = 1;
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.okButton.Location = new System.Drawing.Point(8, 48);
		this.okButton.Name = StringDecryptor.Decrypt("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
		this.okButton.TabIndex = 2;
		this.okButton.Text = StringDecryptor.Decrypt("ᒏᒸᒴ");
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.cancelButton.Location = new System.Drawing.Point(112, 48);
		this.cancelButton.Name = StringDecryptor.Decrypt("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Text = StringDecryptor.Decrypt("ᒏᒬᓊᓗᓌᓎᓕ");
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(194, 77);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.datePicker);
		this.Controls.Add(this.dateLabel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringDecryptor.Decrypt("ᒭᓊᓝᓎᒼᓎᓕᓎᓌᓝᓒᓘᓗᒭᓒᓊᓕᓘᓐ");
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecryptor.Decrypt("ᒼᓎᓕᓎᓌᓝᒉᓊᒉᒭᓊᓝᓎ");
		base.ResumeLayout(false);
	}
}

/// <summary>
/// An intersection is where two blocks happen to intersect. In these cases, where one is before or
/// after another, we need to have a shared portion.
/// </summary>
public class TimeSlotIntersection
{
	private ResourceDayColumn column;
	private TimeBlock block;
	private int columnCount;
	private int columnIndex;
	private int columnSpan;
	private DateTime startTime;
	private DateTime endTime;

	public TimeSlotIntersection(ResourceDayColumn column, DateTime startTime)
	{
		this.column = column;
		this.startTime = startTime;
	}

	/// <summary>
	/// Clone and add the copy to the column.
	/// </summary>
	public TimeSlotIntersection CloneIntersection()
	{
		TimeSlotIntersection intersection = new TimeSlotIntersection(this.column, this.startTime);
		intersection.columnCount = this.columnCount;
		intersection.endTime = this.endTime;
		intersection.column = this.column;
		intersection.columnSpan = this.columnSpan;
		intersection.columnIndex = this.columnIndex;
		intersection.startTime = this.startTime;
		// The copy is registered with the same column, so splitting a block adds a drawable piece
		// to every column it held.
		this.column.AddIntersection(intersection);
		return intersection;
	}

	/// <summary>
	/// Compute the rectangle for this intersection in the provided scheduler.
	/// </summary>
	public virtual System.Drawing.Rectangle GetRectangle(IAppointmentRenderer schedular)
	{
		Rectangle clipRowBounds = column.Bounds();
		Rectangle output = clipRowBounds;

		int top = schedular.ComputeTimeYCoord(startTime);
		int bottom = schedular.ComputeTimeYCoord(endTime);

		// Integer division: a 100-pixel column split three ways gives 33-pixel slots, and a column
		// count of zero throws.
		int width = output.Width / columnCount;
		output.Location = new Point(output.Left + (width*columnIndex), top);
		// The last slot stretches to the right edge minus one pixel, so the remainder of the
		// division is not left as a gap.
		if ((columnIndex + columnSpan) < columnCount)
		{
			output.Width = width * columnSpan;
		}
		else
		{
			output.Width = clipRowBounds.Right - output.Left - 1;
		}

		output.Height = bottom - top;
		return output;
	}

	/// <summary>
	/// Gets the column this intersection belongs to.
	/// </summary>
	public ResourceDayColumn Column()
	{
		return column;
	}

	/// <summary>
	/// Gets the time block this intersection belongs to.
	/// </summary>
	public TimeBlock Block()
	{
		return block;
	}

	public void SetBlock(TimeBlock value)
	{
		block = value;
	}

	/// <summary>
	/// Gets/Sets the number of columns this intersection is laid out over.
	/// </summary>
	public int ColumnCount()
	{
		return columnCount;
	}

	public void SetColumnCount(int value)
	{
		columnCount = value;
	}

	/// <summary>
	/// Gets/Sets the index of the column this intersection starts in.
	/// </summary>
	public int ColumnIndex()
	{
		return columnIndex;
	}

	public void SetColumnIndex(int value)
	{
		columnIndex = value;
	}

	/// <summary>
	/// Gets/Sets the number of columns this intersection spans.
	/// </summary>
	public int ColumnSpan()
	{
		return columnSpan;
	}

	public void SetColumnSpan(int value)
	{
		columnSpan = value;
	}

	/// <summary>
	/// Gets/Sets the startDT.
	/// </summary>
	public DateTime StartTime()
	{
		return startTime;
	}

	public void SetStartTime(DateTime value)
	{
		startTime = value;
	}

	/// <summary>
	/// Gets/Sets the endDT.
	/// </summary>
	public DateTime EndTime()
	{
		return endTime;
	}

	public void SetEndTime(DateTime value)
	{
		endTime = value;
	}
}

/// <summary>
/// A block is a collection of intersections over a time range on a single date.
/// </summary>
public class TimeBlock : IComparable
{
	private DayBlockList dayList;
	private DateTime startTime;
	private DateTime endTime;
	private ArrayList intersections = new ArrayList();

	/// <summary>
	/// Construct a time block.
	/// </summary>
	public TimeBlock(DateTime startDT, DateTime endDT)
	{
		this.startTime = startDT;
		this.endTime = endDT;
	}

	public int CompareTo(object right)
	{
		if (right is TimeBlock)
		{
			TimeBlock srow = (TimeBlock)right;
			// Orders by start time, then end time; any non-block sorts after this one.
			if (startTime == srow.StartTime())
			{
				if (endTime == srow.EndTime())
				{
					return 0;
				}
				else
				{
					return endTime.CompareTo(srow.EndTime());
				}
			}
			else
			{
				return startTime.CompareTo(srow.StartTime());
			}
		}

		// We are always before it!
		return -1;
	}

	/// <summary>
	/// Gets whether the given time range overlaps this block.
	/// </summary>
	public bool Overlaps(DateTime startDT, DateTime endDT)
	{
		DateTime mystart = this.StartTime();
		DateTime myend = this.EndTime();

		// Exact Match!
		if (mystart == startDT)
		{
			return true;
		}

		// My starting before others starting.
		if (mystart < startDT)
		{
			// My ending later than other's starting.
			return myend > startDT;
		}

		// My starting later than other starting, but earlier than others ending.
		return endDT > mystart;
	}

	public bool Contains(DateTime date)
	{
		// The end is exclusive, so a block ending at a time does not contain it and FindBlock
		// moves to the next block.
		return this.StartTime() <= date && this.EndTime() > date;
	}

	public void AttachIntersection(TimeSlotIntersection bis)
	{
		// Adding the same intersection twice leaves it attached once and does not reset its block.
		if (!intersections.Contains(bis))
		{
			bis.SetBlock(this);
			intersections.Add(bis);
		}
	}

	/// <summary>
	/// Splits off the part before the given time into a new block.
	/// </summary>
	public void SplitBefore(DateTime splitDate)
	{
		// Duplicate the current row.
		TimeBlock newRow = this.DayList().CreateNewBlock(this.StartTime(), splitDate);

		// Parent
		newRow.MergeFrom(this);

		// Re-Vector the blockrow.
		this.SetStartTime(splitDate);

		// Update intersections.
		PropagateToIntersections();
	}

	public void SplitAfter(DateTime dt)
	{
		TimeBlock newRow = this.DayList().CreateNewBlock(dt, this.EndTime());
		newRow.MergeFrom(this);
		this.SetEndTime(dt);
		PropagateToIntersections();
	}

	public void MergeFrom(TimeBlock row)
	{
		foreach (TimeSlotIntersection intersection in row.intersections)
		{
			TimeSlotIntersection cloned = intersection.CloneIntersection();
			this.AttachIntersection(cloned);
		}
		PropagateToIntersections();
	}

	public void AssignToColumn(ResourceDayColumn binfo)
	{
		TimeSlotIntersection intersection = new TimeSlotIntersection(binfo, StartTime());
		intersection.SetEndTime(EndTime());

		// Every intersection sharing this block is relaid over one more slot. For example, with
		// two existing intersections in slots 0 and 1, howmany is 3 and the new one takes slot 2.
		int howmany = intersections.Count + 1;
		intersection.SetColumnCount(howmany);

		// Redefine outer cellularity.
		BitArray availabilityBits = new BitArray(howmany, false);
		foreach (TimeSlotIntersection intervec in intersections)
		{
			intervec.SetColumnCount(howmany);
			// Marks slots already taken; an index at or beyond howmany would throw here, so
			// existing indexes must stay below the old count plus one.
			availabilityBits.Set(intervec.ColumnIndex(), true);
		}

		// Try to add.
		AttachIntersection(intersection);

		// Change location based upon availability bits.
		for (int testCol = 0; testCol < howmany; ++testCol)
		{
			if (!availabilityBits.Get(testCol))
			{
				intersection.SetColumnIndex(testCol);
				intersection.SetColumnSpan(1);
				break;
			}
		}

		// Handle adding then!
		binfo.AddIntersection(intersection);
	}

	protected void PropagateToIntersections()
	{
		foreach (TimeSlotIntersection intersection in intersections)
		{
			intersection.SetStartTime(this.StartTime());
			intersection.SetEndTime(this.EndTime());
		}
	}

	/// <summary>
	/// Gets the day list that this block is in.
	/// </summary>
	public DayBlockList DayList()
	{
		return dayList;
	}

	public void SetDayList(DayBlockList value)
	{
		dayList = value;
	}

	/// <summary>
	/// Gets the DateTime object that represents the start of this row.
	/// </summary>
	public DateTime StartTime()
	{
		return startTime;
	}

	public void SetStartTime(DateTime value)
	{
		startTime = value;
	}

	/// <summary>
	/// Gets the endDT of this row.
	/// </summary>
	public DateTime EndTime()
	{
		return endTime;
	}

	public void SetEndTime(DateTime value)
	{
		endTime = value;
	}
}

/// <summary>
/// A sorted collection of time blocks for a single date.
/// </summary>
public class DayBlockList
{
	private DateTime date;
	private ArrayList blocks = new ArrayList();

	public DayBlockList(DateTime date)
	{
		this.date = date;
	}

	/// <summary>
	/// Lays the blocks out to match the column's time range.
	/// </summary>
	public void FillFrom(ResourceDayColumn info)
	{
		DateTime currentStart = info.GetStartDate();
		DateTime dayEnd = info.GetEndDate();

		// Each pass must return a later start or the loop never ends; every branch of FillBlock
		// advances to a block end or a head end.
		while (currentStart < dayEnd)
		{
			TimeBlock block = FindBlock(currentStart);
			currentStart = FillBlock(block, info, currentStart, dayEnd);
		}
	}

	public void AddBlock(TimeBlock block)
	{
		if (blocks.Count == 0)
		{
			blocks.Add(block);
		}
		else
		{
			// BinarySearch relies on the list staying sorted by CompareTo; inserting at the
			// complement of a negative result or at an equal match keeps that order.
			int val = blocks.BinarySearch(block);
			if (val < 0)
			{
				blocks.Insert(~val, block);
			}
			else
			{
				blocks.Insert(val, block);
			}
		}
		block.SetDayList(this);
	}

	/// <summary>
	/// Create a new block starting within current date limits.
	/// </summary>
	public virtual TimeBlock CreateNewBlock(DateTime startDT, DateTime endDT)
	{
		TimeBlock block = new TimeBlock(startDT, endDT);
		this.AddBlock(block);
		return block;
	}

	/// <summary>
	/// Finds the block that contains the given time, or the first block starting at or after it.
	/// </summary>
	protected TimeBlock FindBlock(DateTime date)
	{
		foreach (TimeBlock block in blocks)
		{
			if (block.Contains(date))
			{
				return block;
			}
			if (block.StartTime() >= date) // if one starts at or after the time, return it.
			{
				return block;
			}
		}

		return null;
	}

	protected DateTime FillBlock(TimeBlock block, ResourceDayColumn binfo, DateTime dayStart, DateTime dayEnd)
	{
		// Handle a search that could not find one - Create a new one.
		if (block == null)
		{
			// No block contains or follows this time, so a fresh block covering the whole
			// remaining range is created and then assigned below.
			block = CreateNewBlock(dayStart, dayEnd);
		}

		// Head. If the new range starts earlier than the block selected, handle the head separately.
		if (dayStart < block.StartTime())
		{
			// The head is laid out as its own block ending where the found block starts, capped by
			// the range end, and the returned time becomes the new start so the overlap test below
			// only sees the remainder.
			dayStart = FillBlock(null, binfo, dayStart, dayEnd < block.StartTime() ? dayEnd : block.StartTime());
		}

		// If the found block can handle the part of our time then add the intersection.
		if (block.Overlaps(dayStart, dayEnd))
		{
			// If the start time is later than the block itself, split the block.
			if (dayStart > block.StartTime())
			{
				// Splitting here leaves this block starting exactly at the range start; the
				// earlier part becomes a new block that carries clones of every intersection
				// already attached.
				block.SplitBefore(dayStart);
			}

			// Fit the block to the range.
			if (block.EndTime() > dayEnd)
			{
				// After this split the block ends at or before the range end, so the column gets
				// an intersection of exactly the shared span and the tail keeps cloned
				// intersections for earlier columns.
				block.SplitAfter(dayEnd);
			}

			// Ok. Add it!
			block.AssignToColumn(binfo);

			// Advance the start time to where the current block ends.
			dayStart = block.EndTime();
		}
		else
		{
			// No overlap: skip past this block so the fill loop moves on instead of finding the
			// same block again.
			dayStart = block.EndTime();
		}

		return dayStart;
	}
}

/// <summary>
/// A column holds one appointment on one date, clipped to that date, together with the
/// intersections it shares with overlapping appointments.
/// </summary>
public class ResourceDayColumn
{
	private Rectangle bounds;
	private ITimeChartAppointment appointment;
	private DateTime currentDate;
	private ArrayList intersections = new ArrayList();

	/// <summary>
	/// Construct a column with known bounds in the scheduler.
	/// </summary>
	public ResourceDayColumn(ITimeChartAppointment blockranges, DateTime inDate, Rectangle originalSearchableSpace, int leftTabOffset)
	{
		this.appointment = blockranges;
		// The offset shifts the left edge right and narrows the width by the same amount, keeping
		// the right edge fixed; for example, bounds at x 0, width 200 with an offset of 20 become
		// x 20, width 180.
		originalSearchableSpace.Offset(leftTabOffset, 0);
		originalSearchableSpace.Width -= leftTabOffset;
		this.bounds = originalSearchableSpace;
		this.currentDate = inDate;
	}

	/// <summary>
	/// Creates the columns for the appointments that fall on the given date.
	/// </summary>
	public static ArrayList CreateColumns(DateTime date, Rectangle input, int startingOffset, ArrayList appointments)
	{
		ArrayList output = new ArrayList();
		DayBlockList scheduleBlock = new DayBlockList(date);

		foreach (ITimeChartAppointment appointment in appointments)
		{
			if (!appointment.IsInDate(date))
			{
				continue;
			}

			ResourceDayColumn blockInfo = new ResourceDayColumn(appointment, date, input, startingOffset);
			// Columns are added in the order given; each one splits or reuses blocks laid down by
			// earlier ones, so the order decides slot positions.
			scheduleBlock.FillFrom(blockInfo);
			output.Add(blockInfo);
		}

		return output;
	}

	/// <summary>
	/// Adds an intersection to this column.
	/// </summary>
	public virtual void AddIntersection(TimeSlotIntersection intersection)
	{
		this.intersections.Add(intersection);
	}

	/// <summary>
	/// Gets whether this column's time range overlaps another's.
	/// </summary>
	public bool OverlapsWith(ResourceDayColumn right)
	{
		DateTime myStart = this.GetStartDate();
		DateTime itsStart = right.GetStartDate();
		DateTime myEnd = this.GetEndDate();
		DateTime itsEnd = right.GetEndDate();

		// Exact Match!
		if (myStart == itsStart)
		{
			return true;
		}

		// My starting before others starting.
		if (myStart < itsStart)
		{
			// My ending later than other's starting.
			return myEnd > itsStart;
		}

		// My starting later than other starting, but earlier than others ending.
		return itsEnd > myStart;
	}

	public ITimeChartAppointment Appointment()
	{
		return appointment;
	}

	/// <summary>
	/// Gets the startDT of this block. Uses preference of current
	/// date when startDT is earlier.
	/// </summary>
	public DateTime GetStartDate()
	{
		DateTime tmpDate = appointment.GetStartDateTime();

		// Preserve current date while clipping to current end limit. Must happen in this order.
		if (tmpDate.Date < this.currentDate)
		{
			return this.currentDate;
		}

		if (tmpDate.Date > this.currentDate)
		{
			return new DateTime(this.currentDate.Year, this.currentDate.Month, this.currentDate.Day, 23, 59, 59, 999);
		}

		return tmpDate;
	}

	/// <summary>
	/// Gets the endDT of this block. Rides preference on the current date.
	/// </summary>
	public DateTime GetEndDate()
	{
		DateTime tmpDate = appointment.GetEndDateTime();

		// Preserve current date, but clip to current start limit.
		if (tmpDate.Date > this.currentDate)
		{
			return new DateTime(this.currentDate.Year, this.currentDate.Month, this.currentDate.Day, 23, 59, 59, 999);
		}

		if (tmpDate.Date < this.currentDate)
		{
			return this.currentDate;
		}

		return tmpDate;
	}

	/// <summary>
	/// Gets the collection of intersections contained by this column.
	/// </summary>
	public ICollection Intersections()
	{
		return this.intersections;
	}

	/// <summary>
	/// Gets the rectangle bounding this column.
	/// </summary>
	public Rectangle Bounds()
	{
		return this.bounds;
	}
}

namespace Dalriza.Resources
{
    public class CommonResources
    {
        public CommonResources()
        {
        }
    }
}
