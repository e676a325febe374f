/// <summary>
/// The planner that owns a week's time commitments: it tells the commitment entries which result
/// areas are the focus areas of the week, which puts their projects first.
/// </summary>
public interface ITimeCommitmentOwner
{
	bool IsFocusArea(ResultArea resultArea);
}
