using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// A task-to-resource assignment.
/// </summary>
public partial class TaskResource : TaskAssociation, System.IComparable
{
	#region Public Constructors

	/// <summary>
	/// Generic Constructor
	/// </summary>
	/// <param name="database">ProjectDataSet - This is the value to use for the underlying database for this record</param>
	public TaskResource(ProjectDataSet database) : base(database)
	{
	}

	/// <summary>
	/// Copy Constructor
	/// </summary>
	/// <param name="recToCopy">TaskResource - The record to copy from</param>
	public TaskResource(TaskResource recToCopy) : base(recToCopy)
	{
	}

	/// <summary>
	/// View Constructor
	/// </summary>
	/// <param name="view">DataRowView - data from a DataSet that represents a TaskResource</param>
	/// <param name="database">LimitedRiskRecord - This is the value to use for the underlying database for this record</param>
	public TaskResource (DataRowView view, DataViewRecordList database) : base (view, database)
	{
	}

	/// <summary>
	/// DataRow Constructor
	/// </summary>
	/// <param name="dataRow">DataRow - The DataRow to copy from</param>
	public TaskResource (DataRow dataRow) : base(dataRow)
	{
	}
	#endregion

	/// <summary>
	/// Determine whether an assignment of the resource to the task already exists
	/// </summary>
	/// <returns>True if at least one matching assignment exists, False otherwise.</returns>
	public static bool AssignmentExists(ProjectDataSet database, object taskId, object resourceId) {
		// Both filters are combined in one criteria, and any match counts as the pair being
		// assigned.
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒽᓊᓜᓔᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, taskId);
		criteria.AddFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒲᓍ"), Dalriza.Record.RecordFilterOperator.EqualTo, resourceId);
		return database.TaskResources.SelectBase(criteria).Count > 0;
	}

	/// <summary>
	/// Parse assignment text into the key of the named resource and its assignment value
	/// </summary>
	/// <returns>EntityKey - The resource key and assignment, or null for empty text</returns>
	public static EntityKey ParseAssignment(string text, ProjectDataSet database) {
		// Null or empty text means no assignment and returns null without touching the database.
		if (text == null || text.Length == 0) {
			return null;
		}
		text = text.Trim();
		Regex assignmentPattern = new Regex(StringDecoder.Decode("ᓅᓜᒓᒑᒨᒥᓛᓎᓜᓘᓞᓛᓌᓎᒷᓊᓖᓎᒧᒑᓄᓇᓅᓄᓅᓆᓆᒒᒔᒒᓅᓜᒓᒑᓅᓄᒑᒨᒥᓊᓜᓜᓒᓐᓗᓖᓎᓗᓝᒧᒗᒓᒒᓅᓆᒒᒨᓅᓜᒓ"));
		if (!assignmentPattern.IsMatch(text)) {
			throw new DataFormatException(string.Concat(StringDecoder.Decode("ᒲᓗᓟᓊᓕᓒᓍᒉᓝᓊᓜᓔᒉᓊᓜᓜᓒᓐᓗᓖᓎᓗᓝᒉᓏᓘᓛᓖᓊᓝᒣᒉ"), text));
		}
		Match assignmentMatch = assignmentPattern.Match(text);
		// IsMatch can succeed on part of the text, so any unmatched leftover characters are
		// rejected as a bad format.
		if (assignmentMatch.Length != text.Length) {
			throw new DataFormatException(string.Concat(StringDecoder.Decode("ᒲᓗᓟᓊᓕᓒᓍᒉᓝᓊᓜᓔᒉᓊᓜᓜᓒᓐᓗᓖᓎᓗᓝᒉᓏᓘᓛᓖᓊᓝᒣᒉ"), text));
		}
		string resourceName = assignmentMatch.Result(StringDecoder.Decode("ᒍᓤᓛᓎᓜᓘᓞᓛᓌᓎᒷᓊᓖᓎᓦ")).Trim();
		string assignmentValue = assignmentMatch.Result(StringDecoder.Decode("ᒍᓤᓊᓜᓜᓒᓐᓗᓖᓎᓗᓝᓦ")).Trim();

		EntityKey result = new EntityKey();
		Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
		criteria.AddFilter(StringDecoder.Decode("ᒻᓎᓜᓘᓞᓛᓌᓎᒷᓊᓖᓎ"), Dalriza.Record.RecordFilterOperator.EqualTo, resourceName);
		ArrayList resources = database.Resources.SelectBase(criteria);
		// An unknown resource name throws; when several resources share the name, the first one
		// returned is used.
		if (resources.Count == 0) {
			throw new AssignmentException(resourceName, string.Format(StringDecoder.Decode("ᒬᓘᓞᓕᓍᒉᓗᓘᓝᒉᓏᓒᓗᓍᒉᓛᓎᓜᓘᓞᓛᓌᓎᒉᓠᓒᓝᓑᒉᓗᓊᓖᓎᒉᒐᓤᒙᓦᒐ"), resourceName));
		}
		Resource resource = (Resource)resources[0];
		result.RecordId = resource.ResourceId;
		// Text without an assignment part gives -1, the value that marks no specific assignment.
		if (assignmentValue.Length > 0) {
			result.Sequence = PercentConverter.ParsePercent(assignmentValue);
		}
		else {
			result.Sequence = -1;
		}
		return result;
	}

	/// <summary>
	/// Compare two assignments by their AssociationId
	/// </summary>
	public int CompareTo(object obj) {
		// Throws if obj is not a TaskResource; the ordering is by id, so it is stable but has no
		// further meaning.
		TaskResource other = (TaskResource)obj;
		return AssociationId.CompareTo(other.AssociationId);
	}

	/// <summary>
	/// True if the resource is not given a specific assignment value
	/// </summary>
	public virtual bool SupportsResourceSharing() {
		// A negative assignment, which is always -1 after the setter, means no specific value was
		// given.
		return Assignment < 0;
	}

	/// <summary>
	/// Build the text shown for this assignment: the resource name, followed by the assignment when one is set
	/// </summary>
	public virtual string GetDisplayText() {
		Resource resource = MasterResource;
		if (resource == null) {
			return string.Empty;
		}
		StringBuilder text = new StringBuilder();
		text.Append(resource.ResourceName);
		// Only assignments of 0 or more are added to the text; -1 shows the resource name alone.
		if (Assignment >= 0) {
			text.Append(StringDecoder.Decode("ᒉᓄ"));
			text.Append(PercentConverter.FormatPercent(Assignment, 0));
			text.Append(StringDecoder.Decode("ᓆ"));
		}
		return text.ToString();
	}

	/// <summary>
	/// Check that the resource referenced by ResourceId exists
	/// </summary>
	/// <returns>True if the Resource exists, False otherwise.</returns>
	public virtual bool VerifyResourceExists ( ) {
		Resource res = null;
		ProjectDataSet database = Database;
		// When a separate database is linked, the resource is read from there and not from this
		// record's own database.
		if (database.IsOLTPAvailable) {
			res = database.OLTPDatabase.Resources.FindById(ResourceId);
		}
		else {
			res = MasterResource;
		}

		if (res != null) {
			return true;
		}
		return false;
	}

	#region Assignment
	/// <summary>
	/// Assignment.  Values below -1 are stored as -1.
	/// </summary>
	public override int Assignment {
		get {
			return base.Assignment;
		}
		set {
			// Any negative input is clamped, e.g. -5 is stored as -1, so -1 is the only "unset"
			// value.
			base.Assignment = Math.Max(-1,value);
		}
	}
	#endregion

	#region TIResourceName
	/// <summary>
	/// Name of the assigned resource.  
	/// </summary>
	[Label("TIResourceName")]
	public virtual string TIResourceName {
		get {
			Resource res = null;
			ProjectDataSet database = Database;
			// Uses the same lookup as VerifyResourceExists; if no resource is found, fixed
			// placeholder text is returned.
			if (database.IsOLTPAvailable) {
				res = database.OLTPDatabase.Resources.FindById(ResourceId);
			}
			else {
				res = MasterResource;
			}

			if (res != null) {
				return res.ResourceName;
			}
			else
			return StringDecoder.Decode("ᒑᓗᓘᓗᓎᒒ");
		}
	}
	#endregion TIResourceName

	#region AssignmentText Property
	/// <summary>
	/// Get/Set value of Assignment as a String
	/// </summary>
	[Label("AssignmentText")]
	public virtual string AssignmentText {
	get {
			return AssignmentToText ( this.Assignment ) ;
		}
		set {
			this.Assignment = TextToAssignment(value);
		}
	}

	#endregion AssignmentText Property
}
