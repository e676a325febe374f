namespace Dalriza.Achieve.Model
{
	/// <summary>
	/// How far a change to the document reaches, from one record's content up to the whole
	/// structure; views rebuild more the higher the level.
	/// </summary>
	public enum DocumentChangeLevel
	{
		Content,
		Database,
		Model,
		Structural
	}
}
