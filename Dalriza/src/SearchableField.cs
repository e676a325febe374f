/*
 * Describes one searchable property of a DataRecord and reads its value by reflection as text,
 * plain text or a date. A flag records whether the field takes part in searches.
 */
using System;
using System.Reflection;
using Dalriza.Record;

public class SearchableField
{
    private String _name;
    private SearchableFieldType _type;
    private PropertyInfo _property;
    private bool _includewhensearching;

    public SearchableField(String name, SearchableFieldType type, PropertyInfo property, bool includewhensearching)
    {
        _name = name;
        _type = type;
        _property = property;
        _includewhensearching = includewhensearching;
    }

    public String GetText(DataRecord data)
    {
        // A value that is not a string, null included, reads as an empty string.
        Object obj = _property.GetValue(data, null);

        if (obj is String)
        {
            return (string) obj;
        }

        return String.Empty;
    }

    public DateTime GetDate(DataRecord data)
    {
        Object obj = _property.GetValue(data, null);

        if (obj is DateTime)
        {
            return (DateTime) obj;
        }

        // A value that is not a DateTime, null included, reads as DataRecord.MinDateTime.
        return DataRecord.MinDateTime;
    }

    public String GetNormalizedText(DataRecord data)
    {
        string s = this.GetText(data);
        // This converts the text that GetText returns, so a non-string value is converted as an
        // empty string.
        return RtfConverter.ToPlainText(s);
    }

    public String GetFieldName()
    {
        return _name;
    }

    public SearchableFieldType GetFieldType()
    {
        return _type;
    }

    public PropertyInfo GetProperty()
    {
        return _property;
    }

    public void SetProperty(PropertyInfo value)
    {
        _property = value;
    }

    public bool IsSearchable()
    {
        return _includewhensearching;
    }

    public void SetSearchable(bool value)
    {
        _includewhensearching = value;
    }
 }
