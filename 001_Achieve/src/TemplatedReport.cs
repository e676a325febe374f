using System;

/// <summary>
/// Report object driven by templates; it holds the scheduler view it was built for.
/// </summary>
public class TemplatedReport : TimeChartArea {

	private DateTime m_startDate;
	private DateTime m_endDate;
	private DateTime m_currentDate;

	/// <summary>
	/// Registers its templates, reads the weekday setting and turns detail sync off before storing
	/// the view.
	/// </summary>
	public TemplatedReport( SchedulerView inView ){
		// Each template name is paired with a resource name built from that same name plus a
		// suffix.
		this.SetTemplate(StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.a( StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ" )));
		this.SetTemplate(StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒭᓊᓢᒻᓎᓙᓘᓛᓝ"), ViewFactory.a( StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒭᓊᓢᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ" )));
		this.SetTemplate(StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.a( StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ" )));
		this.ParseWeekday(StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒻᓎᓙᓘᓛᓝ"));
		this.DetailSyncEnabled = false;
		this.b(StringDecoder.Decode( "ᒭ" ));
		this.a = inView;
	}

	public override AppointmentForm2 MainReport{
		set{
			base.MainReport = value;
			if( value != null ){
				// Registers this report under a fixed name so the template can resolve it. A null
				// report gets nothing registered.
				value.SetReportObject(StringDecoder.Decode( "ᒼᓌᓑᓎᓍᓞᓕᓎ"), this);
			}
		}
	}

	public override object MainObject{
		// Always returns this report itself, so the template's main object is the report.
		get{ return this; }
		// Ignores assignments; the main object cannot be replaced.
		set{}
	}
}
