/// <summary>
/// Project report that registers every named subreport template, then sets the main template,
/// portrait layout and default format.
/// </summary>
public class ProjectReport : TimeChartArea
{
	public ProjectReport()
	{
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒼᓝᓊᓔᓎᓑᓘᓕᓍᓎᓛᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒼᓞᓋᓙᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒼᓞᓋᓙᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒸᓋᓓᓎᓌᓝᓒᓟᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓊᓗᓍᓒᓍᓊᓝᓎᒼᓝᓛᓊᓝᓎᓐᓢᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓊᓗᓍᓒᓍᓊᓝᓎᒼᓝᓛᓊᓝᓎᓐᓢᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒹᓛᓒᓘᓛᓒᓝᓢᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒹᓛᓒᓘᓛᓒᓝᓢᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓒᓜᓔᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓒᓜᓔᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓊᓜᓔᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓊᓜᓔᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓎᓊᓖᒻᓘᓕᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓎᓊᓖᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒬᓘᓗᓝᓊᓌᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		SetTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓜᓜᓞᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.LoadReportTemplate( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒲᓜᓜᓞᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ") ) );
		base.ParseWeekday( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒻᓎᓙᓘᓛᓝ") );
		base.SetLandscape( false );
		base.SetDefaultFormat( StringDecoder.Decode("ᓍ") );
	}

	protected override int GetRecordSubreportOutlineLevel( Record2 record )
	{
		// Project records are placed at the top outline level; all others use the base rule.
		if ( record is ProjectRecord3 )
		{
			return 0;
		}

		return base.GetRecordSubreportOutlineLevel( record );
	}

	public override AppointmentForm2 MainReport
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
			// A value that is not a ProjectRecord3 leaves the project null, while the main report
			// still receives the raw value.
			project = value as ProjectRecord3;

			if ( MainReport != null )
			{
				MainReport.SetReportObject( StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝ"), value );
			}
		} 
	} 

	private ProjectRecord3 project;
}
