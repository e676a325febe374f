/*
 * Report processor tied to a SchedulerView. The constructor registers three templates, each a name
 * from StringDecoder.Decode paired with a path from ViewFactory.GetReportTemplatePath. It makes
 * the first of them the template name, turns string templates off, sets a subreport template and
 * stores the view.
 */
using System;

public class TemplatedReport : ReportProcessor {

	private DateTime m_startDate;
	private DateTime m_endDate;
	private DateTime m_currentDate;
	private SchedulerView m_view;

	public TemplatedReport( SchedulerView inView ){
		this.SetTemplate(StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ" )));
		this.SetTemplate(StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒭᓊᓢᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒭᓊᓢᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ" )));
		this.SetTemplate(StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath( StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒪᓙᓙᓘᓒᓗᓝᓖᓎᓗᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ" )));
		this.SetTemplateName(StringDecoder.Decode( "ᓀᓎᓎᓔᓕᓢᒼᓌᓑᓎᓍᓞᓕᓎᒻᓎᓙᓘᓛᓝ"));
		this.SetUseStringTemplate(false);
		this.SetSubReportTemplate(StringDecoder.Decode( "ᒭ" ));
		this.m_view = inView;
	}

	public override IReport MainReport{
		set{
			base.MainReport = value;
			if( value != null ){
				// Each non-null report assigned gets this processor as a named report object; a
				// null value only reaches the base setter.
				value.SetReportObject(StringDecoder.Decode( "ᒼᓌᓑᓎᓍᓞᓕᓎ"), this);
			}
		}
	}

	/// <summary>
	/// The setter discards its value, so the getter always returns this instance.
	/// </summary>
	public override object MainObject{
		get{ return this; }
		set{}
	}
}
