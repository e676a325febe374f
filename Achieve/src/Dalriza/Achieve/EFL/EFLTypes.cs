using System;

namespace Dalriza.Achieve.EFL
{
	/// <summary>
	/// Coloured flag of a note; Done marks it finished.
	/// </summary>
	public enum NoteFlag
	{
		[FieldName("None")]
		None = 0,
		[FieldName("Red")]
		Red = 1,
		[FieldName("Orange")]
		Orange = 2,
		[FieldName("Yellow")]
		Yellow = 3,
		[FieldName("Green")]
		Green = 4,
		[FieldName("Blue")]
		Blue = 5,
		[FieldName("Cyan")]
		Cyan = 6,
		[FieldName("Purple")]
		Purple = 7,
		[FieldName("Done")]
		Done = 8
	}

	/// <summary>
	/// Kind of folder a file item is kept in. A stored null reads as General.
	/// </summary>
	public enum FolderType
	{
		[FieldName("Project")]
		Project = 0,
		[FieldName("Reference")]
		Reference = 1,
		[FieldName("Archive")]
		Archive = 2,
		[FieldName("General")]
		General = 3
	}
}
