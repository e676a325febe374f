using System;

/// <summary>
/// How a custom record view shows its records.
/// </summary>
public enum RecordViewType
{
	[FieldName("Grid")]
	Grid = 0,
	[FieldName("Outline")]
	Outline = 1
}
