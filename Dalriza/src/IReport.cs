using System;

/// <summary>
/// A report that a ReportProcessor fills: it loads a template, is given the named objects the
/// template's fields read, and takes sub-reports (one per record) after its own content.
/// </summary>
public interface IReport
{
	/// <summary>
	/// The processor that fills the report; it formats the field values.
	/// </summary>
	void SetProcessor(ReportProcessor processor);
	/// <summary>
	/// The options the report was last processed with.
	/// </summary>
	ReportProcessOptions GetProcessOptions();
	void LoadTemplate(string fileName);
	void LoadTemplateFromString(string template);
	void SetReportObject(string name, object value);
	/// <summary>
	/// A new report of the same kind for the same processor; with inheritObjects it starts with
	/// this report's objects.
	/// </summary>
	IReport CreateSubReport(bool inheritObjects);
	void SetLeftIndent(int indent);
	/// <summary>
	/// Fills the loaded template's fields from the report objects.
	/// </summary>
	void ProcessReport(ReportProcessOptions options);
	/// <summary>
	/// Appends the processed sub-report; gives the offset of the report's end after it.
	/// </summary>
	int LoadSubReport(IReport subReport);
}

/// <summary>
/// How a report is processed.
/// </summary>
public enum ReportProcessOptions
{
	Default
}

/// <summary>
/// A field of a report template, named "Object_Property" (the report object and its property, by
/// property name or PropertyLabelAttribute label) or "Object" (the report object itself).
/// </summary>
public class MergeField
{
	private string name;

	public MergeField(string name)
	{
		this.name = name;
	}

	public string Name
	{
		get { return name; }
	}

	public string ObjectName
	{
		get
		{
			int separator = name.IndexOf('_');
			return separator < 0 ? name : name.Substring(0, separator);
		}
	}

	/// <summary>
	/// The property's name or label; null for a field that names the object itself.
	/// </summary>
	public string PropertyName
	{
		get
		{
			int separator = name.IndexOf('_');
			return separator < 0 ? null : name.Substring(separator + 1);
		}
	}
}

/// <summary>
/// The name a report template's fields use for the property.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class PropertyLabelAttribute : Attribute
{
	private string label;

	public PropertyLabelAttribute(string label)
	{
		this.label = label;
	}

	public string Label
	{
		get { return label; }
	}
}
