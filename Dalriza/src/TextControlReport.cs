using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using TXTextControl;

/// <summary>
/// A report held in a text control. Its template, rich or plain text, is rendered by the
/// TemplateRenderer: each value tag "[!!Object_Property]" takes the report object's property value
/// as the processor formats it, and a condition on a field name holds when that value is not empty.
/// Sub-reports are appended after the report's own content. A template whose file is missing stands
/// in as the plainest one the report's own objects give (BuildStandInTemplate).
/// </summary>
public class TextControlReport : IReport, IDisposable
{
	private static readonly Regex valueTag = new Regex(@"\[!!\s*(\w+)");
	private static readonly Regex conditionTag = new Regex(@"\[![A-Za-z0-9]+\s*!?\s*(\w+)");

	private TextControl textControl = new TextControl();
	private ReportProcessor processor;
	private ReportProcessOptions options;
	private Hashtable reportObjects = new Hashtable();
	private ArrayList ownObjects = new ArrayList();
	private string template = string.Empty;
	private int leftIndent;

	public TextControl TextControl
	{
		get { return textControl; }
	}

	public void SetProcessor(ReportProcessor processor)
	{
		this.processor = processor;
	}

	public ReportProcessOptions GetProcessOptions()
	{
		return options;
	}

	public void LoadTemplate(string fileName)
	{
		template = (fileName != null && File.Exists(fileName)) ? File.ReadAllText(fileName) : BuildStandInTemplate();
	}

	/// <summary>
	/// The stand-in for a missing template: each field (property with a FieldNameAttribute) of the
	/// objects given to this report, not those a sub-report inherits, as a value tag, one line each.
	/// </summary>
	private string BuildStandInTemplate()
	{
		StringBuilder text = new StringBuilder();
		foreach (string name in ownObjects)
		{
			object value = reportObjects[name];
			if (value == null)
			{
				continue;
			}
			// A name that two properties share (one hiding the other) would not be found by name.
			PropertyInfo[] properties = value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
			Hashtable names = new Hashtable();
			foreach (PropertyInfo property in properties)
			{
				names[property.Name] = names.ContainsKey(property.Name);
			}
			foreach (PropertyInfo property in properties)
			{
				if (!(bool)names[property.Name] && property.GetGetMethod() != null && property.GetIndexParameters().Length == 0 && Attribute.IsDefined(property, typeof(FieldNameAttribute)))
				{
					text.Append(property.Name).Append(": [!!").Append(name).Append('_').Append(property.Name).Append("]\n");
				}
			}
		}
		return text.ToString();
	}

	public void LoadTemplateFromString(string template)
	{
		this.template = template != null ? template : string.Empty;
	}

	public void SetReportObject(string name, object value)
	{
		reportObjects[name] = value;
		if (!ownObjects.Contains(name))
		{
			ownObjects.Add(name);
		}
	}

	public IReport CreateSubReport(bool inheritObjects)
	{
		TextControlReport report = new TextControlReport();
		report.processor = processor;
		report.options = options;
		if (inheritObjects)
		{
			report.reportObjects = (Hashtable)reportObjects.Clone();
		}
		return report;
	}

	public void SetLeftIndent(int indent)
	{
		leftIndent = indent;
	}

	public void ProcessReport(ReportProcessOptions options)
	{
		this.options = options;
		bool rich = IsRichText(template);
		TemplateRenderer renderer = new TemplateRenderer();
		foreach (Match match in valueTag.Matches(template))
		{
			renderer.DefineValue(match.Groups[1].Value, rich ? new FieldWriteHandler(WriteRichField) : new FieldWriteHandler(WriteField));
		}
		foreach (Match match in conditionTag.Matches(template))
		{
			string name = match.Groups[1].Value;
			renderer.DefineValue(name, GetFieldText(new MergeField(name)).Length > 0);
		}
		StringBuilder result = new StringBuilder();
		renderer.RenderText(template, result);
		textControl.Load(result.ToString(), rich ? StringStreamType.RichTextFormat : StringStreamType.PlainText);
		if (leftIndent > 0)
		{
			textControl.Selection.Start = 0;
			textControl.Selection.Length = textControl.Text.Length;
			textControl.Selection.ParagraphFormat.LeftIndent = leftIndent;
			textControl.Selection.Length = 0;
		}
	}

	public int LoadSubReport(IReport subReport)
	{
		TextControlReport report = subReport as TextControlReport;
		if (report != null)
		{
			byte[] bytes;
			report.TextControl.Save(out bytes, BinaryStreamType.InternalFormat);
			textControl.Selection.Start = textControl.Text.Length;
			textControl.Selection.Load(bytes, BinaryStreamType.InternalFormat);
		}
		return textControl.Text.Length;
	}

	public void Dispose()
	{
		textControl.Dispose();
	}

	private void WriteField(TemplateRenderer renderer, string name, StringBuilder target)
	{
		target.Append(GetFieldText(new MergeField(name)));
	}

	private void WriteRichField(TemplateRenderer renderer, string name, StringBuilder target)
	{
		foreach (char c in GetFieldText(new MergeField(name)))
		{
			if (c == '\\' || c == '{' || c == '}')
			{
				target.Append('\\').Append(c);
			}
			else if (c == '\n')
			{
				target.Append("\\par ");
			}
			else if (c == '\r')
			{
			}
			else if (c > 127)
			{
				target.Append("\\u").Append(((int)(short)c).ToString()).Append('?');
			}
			else
			{
				target.Append(c);
			}
		}
	}

	/// <summary>
	/// The field's value as the processor formats it; empty for an unknown object or property.
	/// </summary>
	private string GetFieldText(MergeField field)
	{
		object value = reportObjects[field.ObjectName];
		if (value != null && field.PropertyName != null)
		{
			PropertyInfo property = FindProperty(value.GetType(), field.PropertyName);
			value = property != null ? property.GetValue(value, null) : null;
		}
		if (processor != null)
		{
			return processor.GetFieldValueString(field, value);
		}
		return value != null ? value.ToString() : string.Empty;
	}

	private static PropertyInfo FindProperty(Type type, string name)
	{
		foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
		{
			if (property.GetIndexParameters().Length > 0)
			{
				continue;
			}
			PropertyLabelAttribute label = (PropertyLabelAttribute)Attribute.GetCustomAttribute(property, typeof(PropertyLabelAttribute));
			if (label != null && label.Label == name)
			{
				return property;
			}
		}
		return type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
	}

	private static bool IsRichText(string text)
	{
		return text.TrimStart().StartsWith("{\\rtf");
	}
}
