using System;

/// <summary>
/// Marks a record property as searchable under a field name and a field type; DataRecord reads it.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class SearchableFieldAttribute : System.Attribute {
    private string memberName;
    private Dalriza.Record.SearchableFieldType fieldType;

    public SearchableFieldAttribute(string newMemberName, Dalriza.Record.SearchableFieldType type) {
        memberName = newMemberName;
        fieldType = type;
    }

    public string MemberName {
        get {
            return memberName;
        }
    }

    public Dalriza.Record.SearchableFieldType FieldType {
        get {
            return fieldType;
        }
    }
}
