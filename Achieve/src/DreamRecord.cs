/*
 * Keeps a dream's completion flag in step with its status and pushes un-completion up the parent
 * chain. Setting Status stores the value, then runs PerformConsistencyCheck, which sets
 * IsCompleted to true exactly when the status is Completed. When the parent changes and this
 * record is not completed, every completed ancestor is cleared. It also fills fields from a
 * template and joins impact summaries into one text.
 */
using System.Data;
using System.Text;

using Dalriza.Achieve.DGP;

public class DreamRecord : DreamBase
{
	public DreamRecord( ProjectDataSet p_database ) : base(p_database)
	{
		InitializeCustomFields();
	}
	
	public DreamRecord( DreamRecord record ) : base( record )
	{
		InitializeCustomFields();
	}
	 
	public DreamRecord( DataRowView p_dataRowView, DataViewRecordList recordDatabaseTable ) : base( p_dataRowView, recordDatabaseTable )
	{
		InitializeCustomFields();
	}
	
	public DreamRecord( DataRow p_dataRow ) : base( p_dataRow )
	{
	}

	private void InitializeCustomFields()
	{
	}

	public override void PerformConsistencyCheck()
	{
		// Both directions are checked: a set flag with a non-Completed status is cleared, and a
		// Completed status with the flag unset sets it; the early return just ends the first case.
		bool statusCompleted = Status == DreamGoalStatus.Completed;
		bool isCompleted = IsCompleted;
		if( isCompleted && !statusCompleted )
		{
			IsCompleted = false;
			return;
		}
		if( !isCompleted && statusCompleted )
			IsCompleted = true;
	}

	/// <summary>
	/// Title, definition and purpose come from the arguments; only priority and result area are
	/// taken from the template.
	/// </summary>
	public void SetFromTemplate( MotivationWish template, string title, string definition, string purpose )
	{
		Title = title;
		Definition = definition;
		Purpose = purpose;
		Priority = template.Priority;
		ResultAreaId = template.ResultAreaId;
	}

	public string GetImpactsText()
	{
		StringBuilder text = new StringBuilder();
		// Each summary is followed by two separators, leaving a blank line between entries and
		// after the last; no impacts gives an empty string.
		foreach( ImpactSummaryRecord impact in DreamImpacts )
		{
			text.Append( impact.BuildSummaryText() );
			text.Append( AppInfo.LineSeparator );
			text.Append( AppInfo.LineSeparator );
		}
		return text.ToString();
	}

	/// <summary>
	/// Walks up the parent chain and clears every completed ancestor it finds.
	/// </summary>
	protected void ClearCompletionUpward( DreamRecord child )
	{
		if( IsCompleted )
		{
			IsCompleted = false;
		}
		DreamRecord parent = ParentDream;
		if( parent != null )
			parent.ClearCompletionUpward( child );
	}

	protected override void ParentChanged()
	{
		base.ParentChanged();
		DreamRecord parent = ParentDream;
		// Only an incomplete child forces ancestors out of the completed state; a completed child
		// leaves them as they are.
		if( parent != null && !IsCompleted )
			parent.ClearCompletionUpward( this );
	}

	public override DreamGoalStatus Status
	{
		set
		{
			// The base value is stored first so the check sees the new status.
			base.Status = value;
			PerformConsistencyCheck();
		}
	}

	/// <summary>
	/// Only the getter is overridden; assignments to IsCompleted in this class use the inherited
	/// setter.
	/// </summary>
	public override bool IsCompleted
	{
		get { return base.IsCompleted; }
	}

	[ FieldName( "DreamTerm" ) ]
	public virtual string DreamTerm
	{
		get { return StringDecoder.Decode( "ᒭᓛᓎᓊᓖ" ); }
	}

	[ FieldName( "HasDreamImpacts" ) ]
	public virtual bool HasDreamImpacts
	{
		get { return DreamImpacts.Count > 0; }
	}

	public class DreamGoalHelper : DreamBase.DreamPlaceholder
	{
	}
}
