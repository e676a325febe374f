/// <summary>
/// Project report that registers every named subreport template, then sets the main template,
/// file (not string) templates and the date format.
/// </summary>
public class ProjectReport : ReportProcessor
{
	public ProjectReport()
	{
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒼᓞᓋᓙᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒼᓞᓋᓙᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓊᓗᓍᓒᓍᓊᓝᓎᒼᓝᓛᓊᓝᓎᓐᓢᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓊᓗᓍᓒᓍᓊᓝᓎᒼᓝᓛᓊᓝᓎᓐᓢᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒹᓛᓒᓘᓛᓒᓝᓢᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒹᓛᓒᓘᓛᓒᓝᓢᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓒᓜᓔᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓒᓜᓔᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓊᓜᓔᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓊᓜᓔᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓎᓊᓖᒻᓘᓕᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓎᓊᓖᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓜᓜᓞᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓜᓜᓞᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		base.SetTemplateName( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝ") );
		base.SetUseStringTemplate( false );
		base.SetSubReportTemplate( StringDecoder.Decode("ᓍ") );
	}

	/// <summary>
	/// The project's tasks follow the project as sub-reports, one a task; no template is registered
	/// for them, so each stands in as the task's fields.
	/// </summary>
	public override void ProcessObjectReport( object mainObject, IReport report, ReportProcessOptions state )
	{
		base.ProcessObjectReport( mainObject, report, state );

		if ( project != null )
		{
			AddRecordSubReports( report, project.Tasks.CopyRecords(), typeof( TaskRecord ).Name, typeof( TaskRecord ).Name, 0 );
		}
	}

	protected override int GetRecordSubreportOutlineLevel( DataRecord record )
	{
		// Project records are placed at the top outline level; all others use the base rule.
		if ( record is ProjectEntity )
		{
			return 0;
		}

		return base.GetRecordSubreportOutlineLevel( record );
	}

	public override IReport MainReport
	{ 
		set 
		{
			// The base setter runs first; then the report gets this object and the current
			// project, unless the value is null.
			base.MainReport = value;

			if ( value != null )
			{
				value.SetReportObject( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒶᓊᓗᓊᓐᓎᓛ"), this );
				value.SetReportObject( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝ"), project );
			}
		}
	} 

	public override object MainObject
	{ 
		get { return project; }
		set 
		{ 
			// A value that is not a ProjectEntity leaves the project null, while the main report
			// still receives the raw value.
			project = value as ProjectEntity;

			if ( MainReport != null )
			{
				MainReport.SetReportObject( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝ"), value );
			}
		} 
	} 

	private ProjectEntity project;
}
