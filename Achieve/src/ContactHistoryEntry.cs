using System;
using System.Data;

/// <summary>
/// A contact history entry that can be opened in an information form.
/// </summary>
public class ContactHistoryEntry : ContactHistory, IInformationFormProvider
{
	#region Public Constructors

	/// <summary>
	/// Generic Constructor
	/// </summary>
	/// <param name="database">ProjectDataSet - This is the value to use for the underlying database for this record</param>
	public ContactHistoryEntry(ProjectDataSet database) : base(database)
	{
		// The record is already in its table by now, because the base constructor added it.
		InitializeNewRecord();
	}

	/// <summary>
	/// Copy Constructor
	/// </summary>
	/// <param name="recToCopy">ContactHistoryEntry - The record to copy from</param>
	public ContactHistoryEntry(ContactHistoryEntry recToCopy) : base(recToCopy)
	{
		InitializeNewRecord();
	}

	/// <summary>
	/// View Constructor
	/// </summary>
	/// <param name="view">DataRowView - data from a DataSet that represents a ContactHistoryEntry</param>
	/// <param name="database">LimitedRiskRecord - This is the value to use for the underlying database for this record</param>
	public ContactHistoryEntry (DataRowView view, DataViewRecordList database) : base (view, database)
	{
		InitializeNewRecord();
	}

	/// <summary>
	/// DataRow Constructor
	/// </summary>
	/// <param name="dataRow">DataRow - The DataRow to copy from</param>
	public ContactHistoryEntry (DataRow dataRow) : base(dataRow)
	{
	}
	#endregion

	private void InitializeNewRecord() {
	}

	/// <summary>
	/// True if record can be displayed in a MainForm panel (view), false otherwise.  
	/// </summary>
	public bool CanDisplayInMainForm {
		get {
			return false;
		}
	}

	/// <summary>
	/// Provide instructions on how to find the view/panel in the MainForm to display the record
	/// </summary>
	public  int FindDisplayViewContainerId {
		get {
			// Fixed id of the main-form view container for this record type.
			return (int)DocumentViewContainerId.Contacts;
		}
	}

	/// <summary>
	/// True if record can be displayed in an InformationForm, false otherwise.  
	/// </summary>
	public bool CanOpenInformationForm {
		get {
			return true;
		}
	}

	/// <summary>
	/// Provide the details needed to open an InformationForm for the record
	/// </summary>
	/// <param name="recordId">object - The RecordId value for the record.  When the command executes this can be used to display the record.</param>
	/// <param name="informationFormContainerId">int - Use this value for the container id parameter when instantiating an InformationForm</param>
	/// <param name="informationFormType">System.Type - Use this value as the form to display in order to open an InformationForm for this record</param>
	public  void GetInformationFormDetails(out object recordId, out int informationFormContainerId, out System.Type informationFormType) {
		recordId = RecordId;
		// Fixed container id passed when opening the information form for this record.
		informationFormContainerId = 140;
		informationFormType = typeof(ContactHistoryEntryForm);
	}
}
