/*
 * Keeps a record page's detail grids in step with record change notifications, and also styles and
 * opens grid rows. Subclasses register one IRecordTable per record type. UpdateData sends each
 * notification that carries a record to UpdateDetailData, but only when its type is registered;
 * that method then imports the record or deletes the matching row. A notification without a record
 * causes a full LoadData only when a refresh is requested, not suppressed, and a reload is
 * allowed. Most accessors read the host's InformationForm cast to DocumentInformationForm.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Dalriza.Record;

public partial class DetailRecordController : DataFormPage
{
	/// <summary>
	/// Keys are record type numbers. Registering the same type twice replaces the earlier table.
	/// </summary>
	private System.Collections.Hashtable detailRecordCollections = new System.Collections.Hashtable();
	private bool detailSyncEnabled;

	/// <summary>
	/// Returns false only for a notification without a record that does not reload. For example,
	/// refreshRequested true, refreshSuppressed false and reloadAllowed false gives false. A
	/// notification whose record type is unregistered still returns true.
	/// </summary>
	public virtual bool UpdateData(RecordChangeArgs notification, bool refreshRequested, bool refreshSuppressed, bool reloadAllowed)
	{
		if (notification.GetRecord() == null)
		{
			if (refreshRequested && !refreshSuppressed)
			{
				if (reloadAllowed)
				{
					LoadData(false);
					return true;
				}
			}
			return false;
		}
		if (IsDetailRecordTypeRegistered(notification.GetRecord().RecordType))
		{
			UpdateDetailData(notification);
		}
		return true;
	}

	protected override void InitializeControls()
	{
		base.InitializeControls();
		// Runs after base initialization so the controls it resizes already exist.
		ApplyEditorFontSizes(base.Controls);
		if ((StatusBar != null))
		{
			StatusBarHelper.TransferToStatusBar(StatusBar);
		}
	}

	protected virtual System.Windows.Forms.Form OpenInformationForm(int recordType, object recordId, DocumentInformationForm options, DocumentModel document, ProjectDataSet database, System.Type formType, bool modal)
	{
		return TypedInformationForm.OpenInformationForm(recordType, recordId, options, document, database, formType, modal);
	}

	protected virtual void RegisterDetailRecordType(int recordType, IRecordTable collection)
	{
		detailRecordCollections[recordType] = collection;
	}

	protected virtual bool IsDetailRecordTypeRegistered(int recordType)
	{
		return detailRecordCollections.ContainsKey(recordType);
	}

	protected virtual void UpdateDetailData(RecordChangeArgs notification)
	{
		DataRecord existingRecord;
		// A missing key gives null here, so the null check below skips the update.
		IRecordTable collection = (IRecordTable)detailRecordCollections[notification.GetRecord().RecordType];
		if (collection != null)
		{
			switch (notification.GetAction())
			{
				case DataRowAction.Change:
				case DataRowAction.Rollback:
				case DataRowAction.Commit:
					// Changed, rolled-back and committed records are imported with the flag true.
					// Added records use false below.
					collection.ImportRecord(notification.GetRecord(), true);
					break;
				case DataRowAction.Add:
					// Adds whose parent is not the current record are ignored, so the grid holds
					// only this record's children.
					if (!CurrentRecordId().Equals(notification.GetParentId()))
					{
						break;
					}
					collection.ImportRecord(notification.GetRecord(), false);
					break;
				case DataRowAction.Delete:
					existingRecord = collection.GetBaseRecordWithId(notification.GetRecord().RecordId);
					// Deletes only a row that is found and still valid.
					if ((existingRecord != null && existingRecord.IsValid))
					{
						existingRecord.DeleteRecord(false, true);
					}
					break;
				default:
					break;
			}
		}
	}

	protected override void UpdateRowCellAppearance(RecordGrid grid, RecordGrid.RecordInsertEventArgs cellInfo)
	{
		if (DetailSyncEnabled && cellInfo.Position != null)
		{
			// These are the defaults when the lookup leaves a value unset. With the base lookup,
			// highlighted stays false and enabled stays the grid's state, while recordKey -1 and
			// bold false are passed on unchanged.
			int priority = 100000;
			bool completed = false;
			bool highlighted = false;
			bool enabled = grid.Enabled;
			bool bold = false;
			long recordKey = -1;
			GetRecordCellAppearancePriorityInfo(cellInfo.Position, recordKey, ref priority, ref completed, ref highlighted, ref enabled);
			ViewFactory.Style(CurrentDocument(), cellInfo.Position, priority, completed, highlighted, cellInfo.Row.Appearance, enabled, bold);
		}
	}

	/// <summary>
	/// The base version sets only priority and completed and ignores recordKey.
	/// </summary>
	protected virtual void GetRecordCellAppearancePriorityInfo(DataRecord record, long recordKey, ref int priority, ref bool completed, ref bool highlighted, ref bool enabled)
	{
		priority = record.GetDisplayAppearancePriority(CurrentDocument().HasSchedule(), false);
		completed = record.GetPriorityCompleted();
	}

	protected void ApplyEditorFontSizes(System.Windows.Forms.Control.ControlCollection controls)
	{
		foreach (Control control in controls)
		{
			if ((control is MultilineTextEditor))
			{
				MultilineTextEditor editor = (MultilineTextEditor)control;
				// Recursion reaches editors nested at any depth inside containers.
				editor.Appearance.FontData.SizeInPoints = 9f;
			}
			ApplyEditorFontSizes(control.Controls);
		}
	}

	protected override bool ShouldOpenGridRow(object row, RecordGrid.RowOpenEventArgs openArgs)
	{
		// A double-click opens the row only when the document's OpenRowOnCellClick setting is on.
		// Every other open action goes ahead.
		if ((openArgs.OpenAction == RecordGrid.RowOpenEventArgs.RowOpenAction.DoubleClick && !CurrentDocument().Settings.OpenRowOnCellClick))
		{
			return false;
		}
		return true;
	}


	public bool DetailSyncEnabled
	{
		get
		{
			return detailSyncEnabled;
		}
		set
		{
			detailSyncEnabled = value;
		}
	}

	protected DocumentInformationForm TypedInformationForm
	{
		get
		{
			// A direct cast, so it throws InvalidCastException if the host form is of another
			// type.
			return (DocumentInformationForm)base.InformationForm;
		}
	}

	protected object CurrentRecordId()
	{
		return TypedInformationForm.RecordId;
	}

	protected DataRecord CurrentRecord
	{
		get
		{
			return TypedInformationForm.Record;
		}
	}

	protected Dalriza.Record.RecordSelectCriteria DetailRecordSelectCriteria()
	{
		return TypedInformationForm.DetailRecordCriteria;
	}

	protected ProjectDataSet MainDatabaseConnection()
	{
		return TypedInformationForm.MainDatabase;
	}

	protected ProjectDataSet ClonedDatabaseConnection()
	{
		return TypedInformationForm.ClonedDatabase;
	}

	protected DocumentModel CurrentDocument()
	{
		return TypedInformationForm.Document;
	}
}
