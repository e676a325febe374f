using System;

/// <summary>
/// Outline row for one result area: the top of the master outline, or under its parent area.
/// </summary>
public class ResultAreaOutlineRecord : InformationRecord
{
	public ResultAreaOutlineRecord(RecordNode node, ResultArea area) : base(node, area)
	{
	}

	public ResultArea GetResultArea()
	{
		return (ResultArea)Record;
	}

	public override RecordNode FindNodeMatchingParentRecord(OutlineView view, out bool broken)
	{
		broken = false;
		Guid parentId = GetResultArea().ParentResultAreaId;
		if (DataRecord.IsValidId(parentId))
		{
			RecordNode parentNode = view.GetFirstNodeForRecord(parentId);
			broken = parentNode == null;
			return parentNode;
		}
		return null;
	}

	public override object GetOutlineFieldValue(OutlineColumn field)
	{
		ResultArea area = GetResultArea();
		switch (field.Id)
		{
			case 1010:
				return area.GetPriority();
			case 1020:
				return new OutlineItem(area.IsExpanded, area.Name, this);
			case 1150:
				return area.Description;
			default:
				return DBNull.Value;
		}
	}

	/// <summary>
	/// Under a result area a result area or a project (types 0, 1) may be made, as CreateNewRecord
	/// makes them.
	/// </summary>
	public override int[] GetAvailableChildTypes(OutlineRecord record, bool forCopy)
	{
		return new int[] { 0, 1 };
	}

	public override string Title
	{
		get { return GetResultArea().Name; }
	}

	/// <summary>
	/// The result area shows itself in the result area list.
	/// </summary>
	public override void ViewDetailItem(AchieveMainForm presenter)
	{
		presenter.SelectResultAreaById(GetResultArea().ResultAreaId);
	}

	/// <summary>
	/// The result area opens in the result area form, as from the result area list.
	/// </summary>
	public override DocumentInformationForm CreateInformationForm(DocumentModel session, Guid recordId, bool isNew)
	{
		return new RecordDetailForm(session, recordId, isNew);
	}

	public override int OutlineRecordTypeSortValue
	{
		get { return 0; }
	}

	public override int InformationFormId
	{
		get { return 40; }
	}
}
