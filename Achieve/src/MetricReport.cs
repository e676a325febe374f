using System.Globalization;

/// <summary>
/// Report area that binds the project metric and this area into the report template by name.
/// </summary>
public class MetricReport : ReportProcessor
{
	public MetricReport()
	{
		SetTemplate(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));

		SetTemplate(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒽᓛᓊᓌᓔᓒᓗᓐᒮᓗᓝᓛᓢᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒽᓛᓊᓌᓔᓒᓗᓐᒮᓗᓝᓛᓢᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));

		base.SetTemplateName(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒻᓎᓙᓘᓛᓝ"));

		base.SetUseStringTemplate(false);

		// The title date uses the current culture's short date pattern after a fixed prefix.
		base.SetSubReportTemplate(StringDecoder.Decode("ᓍᓍᓍᒕᒉ") + CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
	}

	public override IReport MainReport
	{
		set
		{
			base.MainReport = value;

			if (value != null)
			{
				// reportObject name must match field in template for data binding
				value.SetReportObject( StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒶᓊᓗᓊᓐᓎᓛ"), this );
				// Set here as well as in MainObject, so binding works whichever of the two is
				// assigned first.
				value.SetReportObject( StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌ"), this.project );
			}
		}
	}

	public override object MainObject
	{
		get
		{
			return this.project;
		}
		set
		{
			// Values that are not MetricRecord store null, though the raw value is still passed to the
			// report below.
			this.project = value as MetricRecord;

			if (this.MainReport != null)
			{
				// reportObject name must match field in template for data binding
				this.MainReport.SetReportObject( StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌ"), value );
			}
		}
	}

	private MetricRecord project;
}
